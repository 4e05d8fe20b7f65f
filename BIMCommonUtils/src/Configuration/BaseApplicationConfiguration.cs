using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace BIMCommonUtils.Configuration
{
    /// <summary>
    /// Application options (name, value) kept in an XML file in the user's application data
    /// folder; until the user saves one, the defaults come from GetConfigurationFile.
    /// File form: &lt;Configuration&gt;&lt;Option name="..." value="..."/&gt;&lt;/Configuration&gt;.
    /// </summary>
    public abstract class BaseApplicationConfiguration
    {
        private XDocument document;

        /// <summary>
        /// The default configuration (XML bytes), e.g. an embedded resource; null: none.
        /// </summary>
        public abstract byte[] GetConfigurationFile();

        /// <summary>
        /// The user's configuration file.
        /// </summary>
        public virtual string ConfigurationPath
        {
            get
            {
                string name = (Assembly.GetEntryAssembly() ?? GetType().Assembly).GetName().Name;
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                    Texts.CommonPaths.CompanyName, name, "Configuration.xml");
            }
        }

        private XDocument Document
        {
            get
            {
                if (document == null)
                {
                    if (File.Exists(ConfigurationPath))
                        document = XDocument.Load(ConfigurationPath);
                    else
                    {
                        var defaults = GetConfigurationFile();
                        document = defaults != null
                            ? XDocument.Load(new MemoryStream(defaults))
                            : new XDocument(new XElement("Configuration"));
                    }
                }
                return document;
            }
        }

        private XElement Option(string name)
        {
            return Document.Root.Elements("Option").FirstOrDefault(o => (string)o.Attribute("name") == name);
        }

        /// <summary>
        /// The option's value, or null when it is not set.
        /// </summary>
        public string GetConfigOption(string name)
        {
            var option = Option(name);
            return option == null ? null : (string)option.Attribute("value");
        }

        /// <summary>
        /// Sets the option and saves the user's configuration file.
        /// </summary>
        public void SetConfigOption(string name, string value)
        {
            var option = Option(name);
            if (option == null)
                Document.Root.Add(new XElement("Option", new XAttribute("name", name), new XAttribute("value", value ?? string.Empty)));
            else
                option.SetAttributeValue("value", value ?? string.Empty);
            Directory.CreateDirectory(Path.GetDirectoryName(ConfigurationPath));
            Document.Save(ConfigurationPath);
        }
    }
}
