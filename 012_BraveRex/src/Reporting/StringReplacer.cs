using System;
using System.Collections.Generic;
using System.Collections;

namespace BraveRex.Reporting
{
	/// <summary>
	/// A class to hold all information need to replace a list of search strings with
	/// replacement strings within a Template File (.mdt) and if required a
	/// corresponding visual setup (.ini) file.
	/// </summary>
	public class StringReplacer : IEnumerable<Pair<string, ColoredString>>
	{
		/// <summary>
		/// Creates an empty StringReplacer.
		/// </summary>
		public StringReplacer()
		{
			this.oldName = null;
			this.hasSection = false;
			this.strings = new Dictionary<string, ColoredString>();
			this.removedStrings = new Dictionary<string, ColoredString>();
			this.dynamicBlocks = new List<StringReplacer>();
			this.images = new Dictionary<string, string>();
		}

		/// <summary>
		/// Gets an enumerator that iterates through the strings in the StringReplacer
		/// </summary>
		/// <returns>An enumerator that iterates through the strings in the StringReplacer</returns>
		public IEnumerator<Pair<string, ColoredString>> GetEnumerator()
		{
			//This class makes the collection implement the IEnumerator interface
			foreach (string coName in strings.Keys)
				yield return new Pair<string, ColoredString>(coName, strings[coName]);
		}

		//This one is needed because we are implementing IEnumerable<T> which inherits from IEnumerable
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		/// <summary>
		/// Gets the value of the string associated with the specified name.
		/// </summary>
		/// <param name="name">The name of the string to search for.</param>
		/// <returns>
		/// The value of the string. If the specified string doesn't exists then null is returned.
		/// </returns>
		public ColoredString this[string name]
		{
			get
			{
				ColoredString coOut;
				// Missing names give null instead of the KeyNotFoundException the dictionary
				// indexer would throw.
				if (this.strings.TryGetValue(name, out coOut))
					return coOut;
				else
					return null;
			}
			// The setter adds or overwrites without any record in removedStrings.
			set { this.strings[name] = value; }
		}

		/// <summary>
		/// Determines wether the StringReplacer contains a string of the given name.
		/// </summary>
		/// <param name="name">The name of the string to search for.</param>
		/// <returns>true if the StringReplacer contains the string, otherwise false.</returns>
		public bool ContainsString(string name)
		{
			return this.strings.ContainsKey(name);
		}

		private string newName;

		/// <summary>
		/// This is the new name of the StringReplacer
		/// </summary>
		public string Name
		{
			get => newName;
			set => newName = value;
		}

		private string oldName;

		/// <summary>
		/// This is the old name of the Report/StringReplacer
		/// </summary>
		public string OldName
		{
			get
			{
				return this.oldName;
			}
			set
			{
				this.oldName = value;
			}
		}

		private string pathToTemplate;

		/// <summary>
		/// This is the full/relative path to the Report Template File (.mdt)
		/// </summary>
		public string PathToTemplate
		{
			get => pathToTemplate;
			set => pathToTemplate = value;
		}

		private string pathToINI;

		/// <summary>
		/// This is the full/relative path to an Optional Visual Setup File (.ini)
		/// </summary>
		public string PathToINI
		{
			get => pathToINI;
			set => pathToINI = value;
		}

		/// <summary>
		/// Gets the full path to the Template File (.mdt)
		/// </summary>
		public string PathToTemplateFull
		{
			get
			{
				// The path is resolved against the Templates data folder for the report culture,
				// so a relative PathToTemplate names a file in that folder.
				if (this.PathToTemplate != null)
					return Culture.GetLocalizedFileName(Workspace.GetDataFolder(Workspace.SubFolderType.Templates), this.PathToTemplate, CultureType.ReportCulture);
				else
					return null;
			}
		}

		/// <summary>
		/// Gets the full path to the Visual Setup File (.ini)
		/// </summary>
		public string PathToINIFull
		{
			get
			{
				string path = this.PathToINI;

				// With no explicit INI path, the visual setup file is assumed to sit beside the
				// template with the same name and an .ini extension.
				if (string.IsNullOrEmpty(path))
					path = System.IO.Path.ChangeExtension(this.PathToTemplate, "ini");

				// Null when neither PathToINI nor PathToTemplate is set, since ChangeExtension
				// returns null for a null path.
				if (!string.IsNullOrEmpty(path))
					return Culture.GetLocalizedFileName(Workspace.GetDataFolder(Workspace.SubFolderType.Templates), path, CultureType.ReportCulture);
				else
					return null;
			}
		}

		/// <summary>
		/// True if the report was produced from the simple report texfields
		/// </summary>
		public bool IsSimpleReport
		{
			get => isSimpleReport;
			set => isSimpleReport = value;
		}

		private bool isSimpleReport;

		/// <summary>
		/// Gets the number of strings.
		/// </summary>
		public int Count
		{
			get
			{
				return strings.Count;
			}
		}

		private bool hasSection;

		/// <summary>
		/// Gets or sets a boolean indicating wether the report as any sections (Header, Content etc)
		/// </summary>
		public bool HasSection
		{
			get
			{
				return this.hasSection;
			}
			set
			{
				this.hasSection = value;
			}
		}

		/// <summary>
		/// Add a new replacement string.
		/// Set the optional conversion function to handle unit changes automatically.
		/// </summary>
		/// <param name="name">The name of the string.</param>
		/// <param name="value">The string to replace with.</param>
		/// <param name="convert">Unit converter.</param>
		public void AddReplacementString(string name, string value, UnitsConverter convert = null)
		{
			if (convert != null)
			{
				double number;
				// A value that does not parse leaves number at 0, so the converter runs on 0
				// rather than failing; the result is formatted with the current culture.
				double.TryParse(value, out number);
				double result = convert(number, 3);
				value = result.ToString();
			}

			ColoredString existing;
			// Adding an existing name replaces its value and resets its colour to the default.
			if (this.strings.TryGetValue(name, out existing) == false)
				this.strings.Add(name, new ColoredString(value));
			else
				this.strings[name] = new ColoredString(value);
		}

		/// <summary>
		/// Add a new replacement string.
		/// In addition to the previous overload this one has a color pram.
		/// </summary>
		/// <param name="name">The name of the string.</param>
		/// <param name="value">The string to replace with.</param>
		/// <param name="color">The color of the replacement string.</param>
		public void AddReplacementString(string name, string value, int color)
		{
			// Replaces any earlier value and colour held under the same name.
			if (this.strings.TryGetValue(name, out ColoredString value2) == false)
				this.strings.Add(name, new ColoredString(value, color));
			else
				this.strings[name] = new ColoredString(value, color);
		}

		/// <summary>
		/// Removes a replacement string.
		/// </summary>
		/// <param name="name">The name of the string.</param>
		public void RemoveReplacementString(string name)
		{
			// Only a name that exists is recorded for restore; a second removal of the same name
			// after re-adding it records the later value in place of the earlier one.
			if (this.strings.TryGetValue(name, out ColoredString value))
				this.removedStrings[name] = value;

			this.strings.Remove(name);
		}

		/// <summary>
		/// Restores previously removed strings.
		/// </summary>
		public void RestoreRemovedStrings()
		{
			ICollection keys = this.removedStrings.Keys;
			// Throws if a removed name has since been added again, since strings.Add rejects a
			// duplicate key; removedStrings is then left uncleared.
			foreach (string key in keys)
				this.strings.Add(key, this.removedStrings[key]);

			// Cleared only after every entry is copied back, so a restore can happen once per
			// removal.
			this.removedStrings.Clear();
		}

		private Dictionary<string, ColoredString> strings;

		private Dictionary<string, ColoredString> removedStrings;

		private List<StringReplacer> dynamicBlocks;

		/// <summary>
		/// Gets the dynamic block StringReplacer with the name supplied
		/// </summary>
		/// <param name="name">The name of the StringReplacer</param>
		/// <returns>The given StringReplacer</returns>
		public StringReplacer GetDynamicBlockByName(string name)
		{
			//find the report name
			foreach (StringReplacer sr in dynamicBlocks)
				if (sr.Name == name)
					return sr;
			return null;
		}

		/// <summary>
		/// Gets the dynamic block StringReplacer in the position specified.
		/// </summary>
		/// <param name="pos">The position of the block to retrieve</param>
		/// <returns>The StringReplacer in that position. Null if the position is invalid.</returns>
		public StringReplacer GetDynamicBlockByNum(int pos)
		{
			// Out-of-range positions, including negatives, give null rather than throwing.
			if (pos > -1 && pos < this.dynamicBlocks.Count)
				return this.dynamicBlocks[pos];
			return null;
		}

		/// <summary>
		/// Adds a dynamic block StringReplacer
		/// </summary>
		/// <param name="sr">The new StringReplacer for this dynamic block.</param>
		public void AddDynamicBlock(StringReplacer sr)
		{
			this.dynamicBlocks.Add(sr);
		}

		/// <summary>
		/// Adds a dynamic block StringReplacer
		/// </summary>
		/// <param name="blockName">The name of the StringReplacer</param>
		/// <param name="sr">The new StringReplacer for this dynamic block.</param>
		public void AddDynamicBlock(string blockName, StringReplacer sr)
		{
			// Blocks sharing a name are grouped under one named container, created on first use,
			// so each addition becomes one more repetition inside it.
			StringReplacer current = this.GetDynamicBlockByName(blockName);
			if (current != null)
				current.AddDynamicBlock(sr);
			else
			{
				// The container holds no strings of its own; it only carries the name and the
				// child blocks.
				current = new StringReplacer();
				current.Name = blockName;
				current.AddDynamicBlock(sr);
				this.dynamicBlocks.Add(current);
			}
		}

		/// <summary>
		/// Gets the number of dynamic blocks
		/// </summary>
		/// <returns></returns>
		public int GetDynamicBlockCount()
		{
			return this.dynamicBlocks.Count;
		}

		private Dictionary<string, string> images;

		/// <summary>
		/// Adds a replacement image
		/// </summary>
		/// <param name="name">The name of the image.</param>
		/// <param name="value">The path and name of the image to replace with.</param>
		public void AddReplacementImage(string name, string value)
		{
			// Adding an existing image name replaces the earlier path.
			if (images.TryGetValue(name, out string value2) == false)
				images.Add(name, value);
			else
				images[name] = value;
		}

		/// <summary>
		/// Removes a replacement image.
		/// </summary>
		/// <param name="name">The name of the image to remove.</param>
		public void RemoveReplacementImage(string name)
		{
			if (images.TryGetValue(name, out string value))
				images.Remove(name);
		}

		/// <summary>
		/// Gets a replacement image.
		/// </summary>
		/// <param name="name">The name of the image.</param>
		public string GetReplacementImage(string name)
		{
			// A missing image name gives null.
			if (images.TryGetValue(name, out string value) == false)
				value = null;
			return value;
		}
	}
}
