/*
 * Reads and writes a GeoSoilCollection as XML under the root element GeoSoilDatabase using
 * XmlSerializer. Errors are caught rather than thrown: loading returns an empty collection instead
 * of null, and other failures show their message in a message box.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Windows;

namespace GeoSoilDatabase.DB
{
    public class UserSoilDB
    {
        public static GeoSoilCollection LoadUserSoilCollection(string path)
        {
            try
            {
                using (FileStream fs = File.Open(path, FileMode.Open, FileAccess.Read))
                {
                    // The root override matches the one in the save method, so files written by it
                    // can be read back.
                    XmlSerializer xs = new XmlSerializer(typeof(GeoSoilCollection), new XmlRootAttribute("GeoSoilDatabase"));
                    return (GeoSoilCollection)xs.Deserialize(fs);
                }
            }
            catch (System.IO.FileNotFoundException)
            {
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            // Reached after a missing file, silently, or after any other caught error, once its
            // message has been shown.
            return new GeoSoilCollection();
        }

        public static void SaveUserSoilCollection(string path, GeoSoilCollection data)
        {
            try
            {
                XmlSerializer xs = new XmlSerializer(typeof(GeoSoilCollection), new XmlRootAttribute("GeoSoilDatabase"));
                // StreamWriter creates the file at path, or overwrites an existing one, and writes
                // UTF-8.
                TextWriter textWriter = new StreamWriter(path);
                xs.Serialize(textWriter, data);
                textWriter.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
