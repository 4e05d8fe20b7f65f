/*
 * Keeps licensing preferences, user contact details and per-product activation data as string
 * key/value pairs in one store backed by a text file in the user info directory. The store is
 * loaded lazily on first use through the Data property and then reused, so every getter and setter
 * works on the same in-memory copy. Product-specific entries share the store with global ones,
 * told apart by a key prefix built from the product's name, release and version. Changes reach the
 * file only when Save is called.
 */
using System;
using System.IO;

using Welvidex.Data;

namespace DalvoVex.QLM
{
    public class UserSettings
    {
        // [WARNING] do not change this as it is the legacy file name.
        private class Consts
        {
            /// <summary>
            /// Joined to the user info directory in GetUserSettingsFilePath; renaming it would make
            /// ReadData create and read a new, empty file.
            /// </summary>
            public const string SettingsDataFile = "LicensingUserData.txt";
        }

        // IMPORTANT DO NOT CHANGE WILL AFFECT THE SAVED SECTIONS
        internal class Fields
        {
            /// <summary>
            /// Global fields are used as keys unchanged; the Product* fields are only used after
            /// ProductKey prefixes them.
            /// </summary>
            public const string AutoAcquireFloatingLicense = "AutoAcquireFloatingLicense";
            public const string ShowExpiringPopup = "ShowExpiringPopup";

            public const string UserFullName = "UserFullName";
            public const string UserEmail = "UserEmail";
            public const string UserPhone = "UserPhone";
            public const string UserCompany = "UserCompany";

            /// <summary>
            /// Example: Name "App", Release "R1", Version "2" gives the stored key
            /// "App:R1/2/ActivationKey".
            /// </summary>
            public const string ProductActivationKey = "ActivationKey";
            public const string ProductIsFloatingLicense = "IsFloatingLicense";
            public const string ProductActivationUrl = "ActivationUrl";
            public const string ProductIsNetwork = "IsNetwork";
        }

        /// <summary>
        /// Null until the first Data access, unless the internal constructor supplied a store.
        /// </summary>
        private FileHash m_data;

        public static UserSettings Default { get; } = new UserSettings();

        public UserSettings() { }

        /// <summary>
        /// An injected store bypasses ReadData, so no file path is resolved and no file is created.
        /// </summary>
        internal UserSettings(FileHash _data)
        {
            m_data = _data;
        }

        public bool AutoAcquireFloatingLicense
        {
            get => Data.GetBool(Fields.AutoAcquireFloatingLicense);
            // Booleans are stored as bool.ToString text and read back through GetBool.
            set => Data.Set(Fields.AutoAcquireFloatingLicense, value.ToString());
        }

        public bool ShowExpiringPopup
        {
            // There is no setter, so this value changes only through the underlying store.
            get => Data.GetBool(Fields.ShowExpiringPopup);
        }

        public string UserFullName
        {
            get => Data.Get(Fields.UserFullName);
            set => Data.Set(Fields.UserFullName, value);
        }

        public string UserEmail
        {
            get => Data.Get(Fields.UserEmail);
            set => Data.Set(Fields.UserEmail, value);
        }

        public string UserPhone
        {
            get => Data.Get(Fields.UserPhone);
            set => Data.Set(Fields.UserPhone, value);
        }

        public string UserCompany
        {
            get => Data.Get(Fields.UserCompany);
            set => Data.Set(Fields.UserCompany, value);
        }

        public string GetProductActivationKey(ProductInfo _product)
        {
            return Data.Get(ProductKey(_product, Fields.ProductActivationKey));
        }

        public void SetProductActivationKey(ProductInfo _product, string _value)
        {
            Data.Set(ProductKey(_product, Fields.ProductActivationKey), _value);
        }

        public bool GetProductIsFloatingLicense(ProductInfo _product)
        {
            return Data.GetBool(ProductKey(_product, Fields.ProductIsFloatingLicense));
        }

        public void SetProductIsFloatingLicense(ProductInfo _product, bool _value)
        {
            Data.Set(ProductKey(_product, Fields.ProductIsFloatingLicense), _value.ToString());
        }

        public string GetProductActivationUrl(ProductInfo _product)
        {
            return Data.Get(ProductKey(_product, Fields.ProductActivationUrl));
        }

        public void SetProductActivationUrl(ProductInfo _product, string _value)
        {
            Data.Set(ProductKey(_product, Fields.ProductActivationUrl), _value);
        }

        public bool GetProductIsNetwork(ProductInfo _product)
        {
            return Data.GetBool(ProductKey(_product, Fields.ProductIsNetwork));
        }

        public void SetProductIsNetwork(ProductInfo _product, bool _value)
        {
            Data.Set(ProductKey(_product, Fields.ProductIsNetwork), _value.ToString());
        }

        /// <summary>
        /// The first access calls ReadData once; later accesses return the cached store, so unsaved
        /// Set calls stay visible to later getters.
        /// </summary>
        private FileHash Data => m_data ?? (m_data = ReadData());

        protected virtual FileHash ReadData()
        {
            // [BUG-5654] Ensure the file exists so that we can read and write it
            if (!File.Exists(GetUserSettingsFilePath()))
            {
                // Creates an empty file so that FromFile and a later Save have a file to work on.
                File.WriteAllText(GetUserSettingsFilePath(), string.Empty);
            }

            return FileHash.FromFile(GetUserSettingsFilePath(), false);
        }

        protected virtual string GetUserSettingsFilePath()
        {
            var filePath = DataRootDirs.GetUserInfoDir();
            return FS.CombineFile(filePath, Consts.SettingsDataFile);
        }

        private static string BaseProductKey(ProductInfo _product)
        {
            // Release and version are part of the key, so a new version does not find values
            // stored under an earlier one.
            return $"{_product.Name}:{_product.Release}/{_product.Version}";
        }

        internal static string ProductKey(ProductInfo _product, string _key)
        {
            return $"{BaseProductKey(_product)}/{_key}";
        }

        /// <summary>
        /// Save the current UserSettings, this is for storing the state is key/value 
        /// pairs not for save to/save as scenarios. During each QLM session only one
        /// instance of this type should exist
        /// </summary>
        public void Save()
        {
            // Calling this on an instance that has not been used yet loads the file first, then
            // writes the store back.
            Data.Save();
        }
    }
}
