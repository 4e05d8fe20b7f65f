/*
 * Holds one country's id, name, abbreviation and email, and calls FirePropertyChanged with the
 * property's name whenever a property is set.
 */
namespace resourcesGui.WelvidexLicenseWizard
{
    public class CountryDataCs : DataContextBase
    {
        /// <summary>
        /// These fields are public, so writing a field directly skips FirePropertyChanged; only the
        /// property setters notify.
        /// </summary>
        public int id = 0;

        public int Id
        {
            get
            {
                return id;
            }
            set
            {
                // The setter notifies on every assignment, even when the new value equals the old
                // one.
                id = value;
                // The name is a string literal, so renaming the property does not update it.
                FirePropertyChanged("Id");
            }
        }

        public string name = string.Empty;

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
                FirePropertyChanged("Name");
            }
        }

        public string abbreviation = string.Empty;

        public string Abbreviation
        {
            get
            {
                return abbreviation;
            }
            set
            {
                abbreviation = value;
                FirePropertyChanged("Abbreviation");
            }
        }

        public string email = string.Empty;

        public string Email
        {
            get
            {
                return email;
            }
            set
            {
                email = value;
                FirePropertyChanged("Email");
            }
        }
    }
}
