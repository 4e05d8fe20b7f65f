/*
 * Persists the public properties of a derived settings class as appSettings entries in an
 * exe-style config file whose path the subclass supplies through GetConfPath. Load and Save each
 * open that file through ConfigurationManager's mapped-file API and walk the class's properties by
 * reflection, skipping arrays and anything marked SkipThis; Save also skips DoNotSave. Loading
 * converts each stored string to the property's type and falls back to a DefaultValue attribute
 * when the key is absent, while saving rewrites each entry from ToString. The member-only variants
 * turn a property lambda into its name and restrict the same walk to that one property. The
 * constructor loads at once, so settings are filled as soon as an instance exists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Forms;
using System.IO;

namespace CommonControls.Configuration
{
    public abstract class CommonAppSettings : ICommonAppSettings
    {
        /// <summary>
        /// Load is virtual and runs from the base constructor, so an overridden GetConfPath or
        /// Load, and the property setters, run before the derived constructor body has executed.
        /// </summary>
        protected CommonAppSettings()
        {
            this.Load();
        }

        public static string ParsedVersionString(string version)
        {
            if (string.IsNullOrWhiteSpace(version))
            {
                return version;
            }

            if (version.Count((x) => x == '.') > 1)
            {
                var e = version.Split(new char[] { '.' });

                var x = string.Empty;

                for (int i = 0; i < e.Length; i++)
                {
                    if (i == 0)
                    {
                        x = e[0].ToString() + '.';
                    }
                    else
                    {
                        x = x + e[i].ToString();
                    }
                }

                return x;
            }

            return version;
        }

        /// <summary>
        /// Subclasses must return the full config file path; the base version throws, and Load and
        /// Save catch that exception and show it in a message box instead of touching any file.
        /// </summary>
        public virtual string GetConfPath()
        {
            throw new ConfigurationNotImplementedException("You must Override the GetConfPath method in order to have configuration work.");
        }

        private ICommonAppSettings _ThisReference = null;
        /// <summary>
        /// A plain stored reference; SkipThis keeps it out of both Load and Save.
        /// </summary>
        [SkipThis]
        public ICommonAppSettings ThisReference
        {
            get
            {
                return this._ThisReference;
            }
            set
            {
                this._ThisReference = value;
            }
        }

        /// <summary>
        /// SkipThis keeps the reflection walks from calling these throwing accessors; without it
        /// Save would throw on reading the value, and Load would throw whenever a matching key
        /// exists.
        /// </summary>
        [SkipThis]
        public string WorkingFolderName
        {
            get
            {
                throw new Exception("You should not call this and instead should reference real property.");
            }
            set
            {
                throw new Exception("You should not call this and instead should reference real property.");
            }
        }

        [SkipThis]
        public string VersionInfo
        {
            get
            {
                throw new Exception("You should not call this and instead should reference real property.");
            }
            set
            {
                throw new Exception("You should not call this and instead should reference real property.");
            }
        }

        /// <summary>
        /// Takes a lambda such as () =&gt; settings.Port; a value-type property gets boxed to
        /// object, which wraps the member access in a Convert UnaryExpression that is unwrapped
        /// here. Only the member name is used, and a body that is not a member access loads
        /// nothing.
        /// </summary>
        public virtual void LoadMemberOnly(Expression<Func<object>> propertyNameLambda)
        {
            MemberExpression _temp;

            if (propertyNameLambda.Body is UnaryExpression)
            {
                UnaryExpression _tempLambda = (propertyNameLambda.Body as UnaryExpression);

                _temp = (_tempLambda.Operand as MemberExpression);
            }
            else
            {
                _temp = (propertyNameLambda.Body as MemberExpression);
            }

            if (_temp != null)
            {
                this.Load(_temp.Member.Name);
            }
        }

        public virtual void Load()
        {
            this.Load(null);
        }

        /// <summary>
        /// With a null name every property is considered; with a name, only properties of exactly
        /// that name are.
        /// </summary>
        private void Load(string propertyName)
        {
            #region Class Body

            try
            {
                #region Open Configuration

                string x = this.GetConfPath();

                ExeConfigurationFileMap eMap = new ExeConfigurationFileMap();

                eMap.ExeConfigFilename = x;

                System.Configuration.Configuration config = ConfigurationManager.OpenMappedExeConfiguration(eMap, ConfigurationUserLevel.None);

                #endregion Open Configuration

                // GetProperties returns only public properties, so non-public settings are never
                // read.
                PropertyInfo[] _propertyInfo = this.GetType().GetProperties();

                string value_;

                object e;

                foreach (var _property in _propertyInfo)
                {
                    if (propertyName != null)
                    {
                        if (propertyName != _property.Name)
                        {
                            continue;
                        }
                    }
                    if (this.IsSkip(_property))
                    {
                        continue;
                    }

                    // Array properties are ignored entirely, neither loaded nor defaulted.
                    if (!_property.PropertyType.IsArray)
                    {
                        // When the key exists its stored string wins over any DefaultValue; the
                        // continue below skips the default branch even if conversion failed.
                        if (config != null && config.AppSettings != null && config.AppSettings.Settings != null && config.AppSettings.Settings[_property.Name] != null)
                        {
                            value_ = config.AppSettings.Settings[_property.Name].Value;

                            if (value_ == null)
                            {
                                continue;
                            }

                            #region LitsnerCode

                            try
                            {
                                // Enums are parsed by name or numeric text, since
                                // Convert.ChangeType cannot produce enum types; other types go
                                // through ChangeType, for example "8080" to int.
                                if (_property.PropertyType.IsEnum)
                                {
                                    e = Enum.Parse(_property.PropertyType, value_);

                                    _property.SetValue(this, e, null);
                                }
                                else
                                {
                                    _property.SetValue(this, Convert.ChangeType(value_, _property.PropertyType), null);
                                }
                            }
                            catch (Exception x_)
                            {
                                // A failed conversion or setter is swallowed and the property
                                // keeps its current value.
                                var _ = x_.GetType();
                            }

                            #endregion LitsnerCode

                            continue;
                        }

                        // The key is absent here: apply the property's DefaultValue attribute if
                        // it has one, otherwise leave the property as it is.
                        var _eAttributes = _property.GetCustomAttributes(true);

                        foreach (var _ in _eAttributes)
                        {
                            #region ClassBody

                            if (_ is DefaultValueAttribute)
                            {
                                object _value = null;

                                _value = (_ as DefaultValueAttribute).Value;

                                try
                                {
                                    // Properties whose type name is DateTime are not defaulted;
                                    // any other default whose type does not fit the property makes
                                    // SetValue throw, and that is swallowed.
                                    if (_property.PropertyType.Name != typeof(System.DateTime).Name)
                                    {
                                        _property.SetValue(this, _value, null);
                                    }
                                }
                                catch (Exception x_)
                                {
                                    var _1_ = x_.GetType();
                                }
                            }

                            #endregion ClassBody
                        }
                    }
                }
            }
            catch (ConfigurationNotImplementedException x)
            {
                // Only the missing-path exception is caught here; any other failure, such as an
                // unreadable file, propagates to the caller.
                MessageBox.Show(x.Message, "Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            #endregion Class Body
        }

        /// <summary>
        /// Rereads every property from the file, overwriting in-memory values, including changes
        /// not yet saved.
        /// </summary>
        public virtual void ReLoad()
        {
            this.Load();
        }

        /// <summary>
        /// Uses the same lambda unwrapping as LoadMemberOnly, then saves just that property.
        /// </summary>
        public virtual void SaveMemberOnly(Expression<Func<object>> propertyNameLambda)
        {
            MemberExpression _temp;

            if (propertyNameLambda.Body is UnaryExpression)
            {
                UnaryExpression _tempLambda = (propertyNameLambda.Body as UnaryExpression);

                _temp = (_tempLambda.Operand as MemberExpression);
            }
            else
            {
                _temp = (propertyNameLambda.Body as MemberExpression);
            }
            if (_temp != null)
            {
                this.Save(_temp.Member.Name);
            }
        }

        public virtual void Save()
        {
            this.Save(null);
        }

        private void Save(string propertyName)
        {
            #region Class Body

            try
            {
                #region Open Configuration

                string _confFilePath = this.GetConfPath();

                string _dirPath;

                // The folder is created first so config.Save can write a file whose directory does
                // not exist yet.
                _dirPath = Path.GetDirectoryName(_confFilePath);

                if (!Directory.Exists(_dirPath))
                {
                    Directory.CreateDirectory(_dirPath);
                }

                ExeConfigurationFileMap eMap = new ExeConfigurationFileMap();

                eMap.ExeConfigFilename = _confFilePath;

                System.Configuration.Configuration config = ConfigurationManager.OpenMappedExeConfiguration(eMap, ConfigurationUserLevel.None);

                #endregion Open Configuration

                var propertyInfo_ = this.GetType().GetProperties();

                object value;

                for (int i = 0; i < propertyInfo_.Length; i++)
                {
                    var property_ = propertyInfo_[i];

                    if (property_.PropertyType.IsArray)
                    {
                        continue;
                    }

                    if (propertyName != null)
                    {
                        if (propertyName != property_.Name)
                        {
                            continue;
                        }
                    }
                    if (this.IsSkip(property_))
                    {
                        continue;
                    }

                    // DoNotSave properties are still loaded but never written back.
                    if (this.IsSkip2(property_))
                    {
                        continue;
                    }

                    // The old entry is removed before the value is read, so a property whose value
                    // is null ends up with no key in the file, and the next Load falls back to its
                    // DefaultValue.
                    if (config.AppSettings.Settings[property_.Name] != null)
                    {
                        config.AppSettings.Settings.Remove(property_.Name);
                    }

                    value = property_.GetValue(this, null);

                    if (value == null)
                    {
                        continue;
                    }

                    // Values are stored with ToString, so enums are written by name and read back
                    // by Enum.Parse.
                    config.AppSettings.Settings.Add(property_.Name, value.ToString());
                }

                #region ClassBody

                // Save the configuration file.
                config.Save(ConfigurationSaveMode.Modified);

                // Force a reload of a changed section.
                ConfigurationManager.RefreshSection("appSettings");

                #endregion ClassBody
            }
            catch (ConfigurationNotImplementedException x)
            {
                MessageBox.Show(x.Message, "Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            #endregion Class Body
        }

        /// <summary>
        /// True when the property carries SkipThis; such properties are neither loaded nor saved.
        /// </summary>
        private bool IsSkip(PropertyInfo e)
        {
            #region CLassBody

            object[] x1 = e.GetCustomAttributes(true);

            for (int i = 0; i < x1.Length; i++)
            {
                var a__ = (Attribute)x1[i];

                if (a__ is SkipThisAttribute)
                {
                    return true;
                }
            }

            return false;

            #endregion CLassBody
        }

        /// <summary>
        /// The same check for DoNotSave, used only by Save.
        /// </summary>
        private bool IsSkip2(PropertyInfo e)
        {
            #region CLassBody

            object[] x1 = e.GetCustomAttributes(true);

            for (int i = 0; i < x1.Length; i++)
            {
                var a__ = (Attribute)x1[i];

                if (a__ is DoNotSaveAttribute)
                {
                    return true;
                }
            }

            return false;

            #endregion CLassBody
        }
    }
}
