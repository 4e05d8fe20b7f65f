/*
 * Decides whether two SQLite database files carry the same version stamp. EqualDBVersions reads a
 * date string from each file's Admin table through GetDBVersionDate, then hands both strings to
 * CompareDBDate, which parses them and compares them as DateTime values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;

namespace GeoSoilDatabase.DB
{
    public static class GeoDBCompareVersion
    {
        public static bool EqualDBVersions(string existingDBPath, string newDBPath)
        {
            var existingDBVersionDate = GetDBVersionDate(existingDBPath);
            var newVersionDate = GetDBVersionDate(newDBPath);

            return CompareDBDate(existingDBVersionDate, newVersionDate);
        }
        public static string GetDBVersionDate(string dbPath)
        {
            // Stays empty when Admin has no rows, and is returned as is in that case.
            var dbDate = string.Empty;
            var connection = new SQLiteConnection("Data Source=" + dbPath);
            var command = new SQLiteCommand("select * from Admin", connection);
            connection.Open();

            List<string> temporaryList = new List<string>();

            using (var reader = command.ExecuteReader(CommandBehavior.CloseConnection))
            {
                while (reader.Read())
                {
                    // Only the last row read is used, trimmed. The cast throws if the DateTime
                    // column holds a non-string value.
                    temporaryList.Add(((string)reader["DateTime"]).Trim().ToString());
                }
                reader.Close();
                connection.Close();
                if (temporaryList.Count > 0)
                {
                    dbDate = temporaryList.Last();
                }
            }
            return dbDate;
        }
        public static bool CompareDBDate(string existingDBVersionDate, string newVersionDate)
        {
            DateTime dateValueExist;
            DateTime dateValueNew;
            // DateTime.Parse uses the current culture and throws FormatException on an empty
            // string. A database with no Admin rows therefore makes EqualDBVersions throw rather
            // than return false.
            dateValueExist = DateTime.Parse(existingDBVersionDate);
            dateValueNew = DateTime.Parse(newVersionDate);
            if (dateValueExist == dateValueNew)
            {
                return true;
            }
            return false;
        }
    }
}
