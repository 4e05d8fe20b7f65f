/*
 * Keeps objects in one shared static XmlDocument, with each object's XmlSerializer output placed
 * under an element named after its full type name inside a root Database element. OpenDatabase or
 * OpenDatabaseXml sets MainNode, which every later call relies on. SaveObject first saves nested
 * serializable properties, then swaps the object's old node for a fresh one. Delete removes nodes,
 * and Search turns matching nodes back into objects with their nodes attached. Changes reach disk
 * only while Path is set.
 */
using System;
using System.Xml;
using System.IO;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
 
namespace CommonControls.ODBMS
{
	public abstract partial class XmlDBState
	{
		const string DatabaseNodeName = "Database";
 
		static string databasePath;
 
		public static XmlDocument Database { get; set; }
		public static XmlNode MainNode { get; set; }
		public static string Path
		{
			get { return databasePath; }
		}
 
		static XmlDBState ()
		{
			Database = new XmlDocument ();
		}
 
		/// <summary>
		/// Each new instance reopens DatabaseFile, which resets the static state that all instances
		/// share.
		/// </summary>
		protected XmlDBState ()
		{
			OpenDatabase (DatabaseFile);
		}
 
		public static void OpenDatabase (string path)
		{
			databasePath = path;
 
			// When the file is missing, Database keeps whatever it already held, and only the root
			// is added below if it is absent.
			if (File.Exists (path))
				Database.Load (path);
 
			if (Database.ChildNodes.Count > 0)
				MainNode = Database.SelectSingleNode (DatabaseNodeName);
			else
				MainNode = Database.CreateElement (DatabaseNodeName);
 
			// This returns when a root already exists, so a loaded file never gets a second
			// Database element.
			if (Database.SelectSingleNode (DatabaseNodeName) != null) return;
 
			Database.AppendChild (MainNode);
		}
 
		public static XmlNode RemoveCurrentObject (string typeString, IXmlDBSerializable data)
		{
			// The result is null when nothing of this type has been saved yet. Errors from
			// RemoveChild are swallowed, so a Node that is not under this type element is left in
			// place.
			XmlNode node = MainNode.SelectSingleNode (typeString);
			if (data.Node != null)
				try { node.RemoveChild (data.Node); } catch { }
 
			return node;
		}
		
		public static void OpenDatabaseXml (string xmlContent)
		{
			// With no path set, SaveObject and Delete only change the document in memory.
			databasePath = null;
 
			try
			{
				Database.LoadXml (xmlContent);
			}
			catch (XmlException)
			{
				// Malformed input leaves an empty database that holds only the root element.
				Database.RemoveAll ();
				XmlElement elm = Database.CreateElement (DatabaseNodeName);
				Database.AppendChild (elm);
			}
 
			if (Database.ChildNodes.Count > 0)
				MainNode = Database.SelectSingleNode (DatabaseNodeName);
			else
				MainNode = Database.CreateElement (DatabaseNodeName);
 
			if (Database.SelectSingleNode (DatabaseNodeName) != null) return;
 
			Database.AppendChild (MainNode);
		}
 
		public static void Delete (IXmlDBSerializable data, bool deep)
		{
			if (deep)
			{
				PropertyInfo [] props = data.GetType ().GetProperties ();
				foreach (PropertyInfo prop in props)
				{
					object val = prop.GetValue (data, null);
					if (val is IXmlDBSerializable)
						Delete ((IXmlDBSerializable)val, true);
					else if (val is ICollection)
					{
						IList list = val as IList;
						// Only the first item decides, so a list whose first item is not
						// IXmlDBSerializable is skipped entirely.
						if (list != null && list.Count > 0 && list [0] is IXmlDBSerializable)
							foreach (IXmlDBSerializable dbSerializable in list)
								Delete (dbSerializable, true);
					}
				}
			}
			RemoveCurrentObject (data.GetType ().ToString (), data);
 
			if (Path != null)
				Database.Save (Path);
		}
		
		public static void SaveObject (IXmlDBSerializable data, bool persistData)
		{
			Type objectType = data.GetType ();
			string typeString = objectType.ToString ();
 
			// The previous node is removed first, so saving the same object twice does not leave
			// duplicate elements.
			XmlNode node = RemoveCurrentObject (typeString, data);
 
			PropertyInfo [] props = objectType.GetProperties ();
			foreach (PropertyInfo prop in props)
			{
				object val = prop.GetValue (data, null);
				if (val is IXmlDBSerializable)
					((IXmlDBSerializable)val).Save (persistData);
				else if (val is ICollection)
				{
					IList list = val as IList;
					if (list != null && list.Count > 0 && list [0] is IXmlDBSerializable)
						foreach (IXmlDBSerializable dbSerializable in list)
							dbSerializable.Save (persistData);
				}
			}
 
			if (node == null)
			{
				node = Database.CreateElement (typeString);
				MainNode.AppendChild (node);
			}
 
			XmlSerializer serializer = new XmlSerializer (objectType);
			StringWriter stringWriter = new StringWriter ();
			XmlDocument aux = new XmlDocument ();
			serializer.Serialize (stringWriter, data);
			aux.InnerXml = stringWriter.ToString ();
			if (aux.ChildNodes.Count > 0)
			{
				// Index 1 skips the XML declaration the serializer writes first and takes the
				// serialized object element.
				data.Node = Database.ImportNode (aux.ChildNodes [1], true);
				node.AppendChild (data.Node);
			}
			
			if (persistData && Path != null)
				Database.Save (Path);
		}
 
		public static List<DynamicType> Search<DynamicType> (Predicate<DynamicType> searchFunction) where DynamicType : IXmlDBSerializable
		{
			Type type = typeof (DynamicType);
			// For a type MyApp.Person this selects //MyApp.Person/Person, the object elements
			// under their type group.
			XmlNodeList list = Database.SelectNodes (String.Format ("//{0}/{1}", type.FullName, type.Name));
 
			List<DynamicType> foundObjects = DeserializeNodeList<DynamicType> (list);
			return foundObjects.FindAll (searchFunction);
		}
 
		public static List<DynamicType> Search<DynamicType> (string query) where DynamicType : IXmlDBSerializable
		{
			Type type = typeof (DynamicType);
			List<DynamicType> foundObjects = new List<DynamicType> ();
			// Single quotes become double quotes, so Name='Ann' is inserted as [Name="Ann"].
			query = query.Replace ("'", "\"");
 
			string path = "//" + type.FullName + "/" + type.Name + "[" + query + "]";
			try
			{
				XmlNodeList list = Database.SelectNodes (path);
				if (list != null)
					foundObjects = DeserializeNodeList<DynamicType> (list);
			}
			catch (Exception x)
			{
				throw new Exception ("Error searching into the database file, check your query.", x);
			}
 
			return foundObjects;
		}
 
		static List<DynamicType> DeserializeNodeList<DynamicType> (XmlNodeList list) where DynamicType : IXmlDBSerializable
		{
			XmlSerializer serializer = new XmlSerializer (typeof (DynamicType));
			List<DynamicType> foundObjects = new List<DynamicType> ();
			foreach (XmlNode node in list)
			{
				StringReader reader = new StringReader (node.OuterXml);
				DynamicType work = (DynamicType)serializer.Deserialize (reader);
				// The node is kept on the object so a later save or delete can remove this exact
				// element.
				work.Node = node;
				foundObjects.Add (work);
			}
			return foundObjects;
		}
	}
}
