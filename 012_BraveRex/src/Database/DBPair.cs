/*
 * Pairs a SQLite database file path with a display description, and compares or orders pairs by
 * description alone. The culture-aware constructors go through Init, which can first run a
 * condition query and give up with an empty description if that query returns no rows or fails.
 * Otherwise Init reads every locale and description row and picks the exact culture, then a
 * culture with the same leading part, then the default culture. If none of these gives a
 * description, it uses the file name with the prefix removed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;

namespace BraveRex.Database
{
	public class DBPair : IComparable<DBPair>, IEquatable<DBPair>
	{
		#region Fields

		public static readonly string DataSourcePrefix = "Data Source=";
		public static readonly string DefaultCultureName = PlatformWPF.Resources.Strings.GetString("CultureNames.en-US");
		public static readonly string FileMaskFormat = PlatformWPF.Resources.Strings.GetString("App.Databases.FileMaskFormat");

		#endregion

		#region Properties

		public string		Description	{ get { return _description; }}
		public string		FullPath	{ get { return _fullPath; }}

		#endregion

		#region IComparable<DBPair>

		/// <summary>
		/// Only Description is compared, so two pairs with different paths but equal descriptions
		/// sort and test as equal.
		/// </summary>
		public int CompareTo(DBPair dbPair)
		{
			return Description.CompareTo(dbPair.Description);
		}

		#endregion

		#region IEquatable<DBPair>

		public bool Equals(DBPair dbPair)
		{
			return Description.Equals(dbPair.Description);
		}

		#endregion

		#region Constructors

		public DBPair(string fullPath, string description)
		{
			_fullPath = fullPath;
			_description = description;
		}

		public DBPair(string fullPath, string cultureName, string dbPrefix)
		{
			Init(fullPath, cultureName, dbPrefix, null);
		}

		public DBPair(string fullPath, string cultureName, string dbPrefix, string condition)
		{
			Init(fullPath, cultureName, dbPrefix, condition);
		}

		#endregion

		#region Queries

		/// <summary>
		/// True for a failed condition check, which is how callers can tell that a database was
		/// turned down.
		/// </summary>
		public bool IsEmpty
		{
			get { return _description == null || _description.Length == 0; }
		}

		#endregion

		#region Commands

		public void Init(string fullPath, string cultureName, string dbPrefix, string condition)
		{
			_fullPath = fullPath;
			_description = string.Empty;

			// Only whether the condition query yields a row matters; no column is read.
			if (condition != null && condition.Length > 0)
			{
				bool exists = false;

				try
				{
					using (SQLiteConnection conn = new SQLiteConnection())
					{
						conn.ConnectionString = DataSourcePrefix + fullPath;
						conn.Open();
						
						using (SQLiteCommand cmd = new SQLiteCommand(condition, conn))
						{
							cmd.CommandType = CommandType.Text;
							SQLiteDataReader reader = cmd.ExecuteReader();

							// One row is enough to accept the database, so reading stops at the
							// first.
							while (reader.Read()) { exists = true; break; }
						}
					}
				}
				catch (Exception e)
				{
					e = e.GetBaseException();
					// Returning here skips the file-name fallback, so the description stays empty.
					return;
				}

				if (!exists) return;
			}

			try
			{
				using (SQLiteConnection conn = new SQLiteConnection())
				{
					conn.ConnectionString = DataSourcePrefix + fullPath;
					conn.Open();

					SortedList<string, string> locales = new SortedList<string, string>();

					using (SQLiteCommand cmd = new SQLiteCommand(AllLocalesDescriptionsSQL, conn))
					{
						cmd.CommandType = CommandType.Text;
						SQLiteDataReader reader = cmd.ExecuteReader();

						// If a locale appears in more than one row, the later row wins.
						while (reader.Read()) { locales[reader[LocaleField].ToString()] = reader[DescriptionField].ToString(); }
					}

					if (locales.ContainsKey(cultureName)) _description = locales[cultureName];

					if (string.IsNullOrEmpty(_description))
					{
						string iso = ResourceCulture(cultureName);

						// Keys are tried in the list's sorted order, and the first one with the
						// same leading part is used.
						foreach (KeyValuePair<string, string> locale in locales) if (ResourceCulture(locale.Key) == iso) { _description = locale.Value; break; }
					}

					if (string.IsNullOrEmpty(_description)) if (locales.ContainsKey(DefaultCultureName)) _description = locales[DefaultCultureName];
				}
			}
			catch (Exception e)
			{
				e = e.GetBaseException();
				_description = string.Empty;
			}

			// Also covers a read that failed and left the description empty.
			if (IsEmpty) _description = GetShortName(_fullPath, dbPrefix);
		}

		#endregion

		#region Helper routines

		/// <summary>
		/// Removes as many leading characters as the prefix has without checking that they match
		/// it. For example, prefix "db_" and "db_Animals.sqlite" give "Animals". A name no longer
		/// than the prefix is returned whole.
		/// </summary>
		public static string GetShortName(string fullName, string prefix)
		{
			int length = prefix.Length;
			string found = Path.GetFileNameWithoutExtension(fullName), shortName;

			if (found.Length > length)
			{
				shortName = found.Remove(0, length);
			}
			else
			{
				shortName = found;
			}

			return shortName;
		}

		/// <summary>
		/// Cuts text at its first separator only when that separator sits at index 2 or later. A
		/// separator at index 0 or 1 leaves the text unchanged.
		/// </summary>
		static string ResourceCulture(string text)
		{
			int index = text.IndexOfAny(Culture.CultureSeparator);
			string culture;

			if (index >= 2)
			{
				culture = text.Remove(index, text.Length - index);
			}
			else
			{
				culture = text;
			}

			return culture;
		}

		#endregion

		#region SQL

		public static readonly string LocaleField  		= PlatformWPF.Resources.Strings.GetString("Strings.App.Database.LocaleField");
		public static readonly string DescriptionField	= PlatformWPF.Resources.Strings.GetString("Strings.App.Database.DescriptionField");
		
		public static readonly string AllLocalesDescriptionsSQL = PlatformWPF.Resources.Strings.GetString("Strings.App.Database.AllLocalesDescriptionsSQL");

		#endregion

		#region Fields

		private string _description = string.Empty;
		private string _fullPath = string.Empty;

		#endregion
	}
}
