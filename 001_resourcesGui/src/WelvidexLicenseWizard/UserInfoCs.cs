/*
 * View model for the user-information form of the license wizard. Each setter stores its value and
 * raises its own change notice. Setters of mandatory fields also raise the matching *Required
 * flag, which is true while that field is null, empty or whitespace. Choosing SelectedCountry
 * copies the country's name, abbreviation and info email into Country, CountryAbbreviation and
 * InfoEmail. The constructor loads the country list and clears the selection, and Validate checks
 * the mandatory fields and latches InvalidatedAtLeastOnce when it fails.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace resourcesGui.WelvidexLicenseWizard
{
    public class UserInfoCs : DataContextBase
    {
        /// <summary>
        /// Setters of fields that have a *Required flag raise both names, so a binding on the flag
        /// updates as the user types.
        /// </summary>
        public string Country
        {
            get { return country; }
            set 
            { 
                country = value;
                FirePropertiesChanged("Country", "CountryRequired");
            }
        }

        public string Company
        {
            get { return company; }
            set 
            {
                company = value;
                FirePropertiesChanged("Company", "CompanyRequired");
            }
        }

        public string Name
        {
            get { return name; }
            set 
            {
                name = value;
                FirePropertiesChanged("Name", "NameRequired");
            }
        }

        public string Surname
        {
            get { return surname; }
            set 
            {
                surname = value;
                FirePropertiesChanged("Surname", "SurnameRequired");
            }
        }

        public string Address
        {
            get { return address; }
            set 
            {
                address = value;
                FirePropertiesChanged("Address", "AddressRequired");
            }
        }

        public string City
        {
            get { return city; }
            set
            {
                city = value;
                FirePropertiesChanged("City", "CityRequired");
            }
        }

        /// <summary>
        /// Region has no *Required flag; like Zip, Fax and the other fields without one, Validate
        /// does not check it.
        /// </summary>
        public string Region
        {
            get { return region; }
            set
            {
                region = value;
                FirePropertyChanged("Region");
            }
        }

        public string Zip
        {
            get { return zip; }
            set
            {
                zip = value;
                FirePropertyChanged("Zip");
            }
        }

        public string EMail
        {
            get { return email; }
            set
            {
                email = value;
                FirePropertiesChanged("EMail", "EmailRequired");
            }
        }

        public string Phone
        {
            get { return phone; }
            set
            {
                phone = value;
                FirePropertiesChanged("Phone", "PhoneRequired");
            }
        }

        public string Fax
        {
            get { return fax; }
            set
            {
                fax = value;
                FirePropertyChanged("Fax");
            }
        }

        public string Seller
        {
            get { return seller; }
            set
            {
                seller = value;
                FirePropertyChanged("Seller");
            }
        }

        public string Activity
        {
            get { return activity; }
            set
            {
                activity = value;
                FirePropertyChanged("Activity");
            }
        }

        public string License
        {
            get { return license; }
            set
            {
                license = value;
                FirePropertyChanged("License");
            }
        }

        public string InfoEmail
        {
            get { return infoEmail; }
            set
            {
                infoEmail = value;
                FirePropertyChanged("InfoEmail");
            }
        }

        public string CountryAbbreviation
        {
            get { return countryAbbreviation; }
            set
            {
                countryAbbreviation = value;
                FirePropertyChanged("CountryAbbreviation");
            }
        }

        public bool IsTrial
        {
            get { return isTrial; }
            set
            {
                isTrial = value;
                FirePropertyChanged("IsTrial");
            }
        }

        public string AdditionalInfo
        {
            get { return additionalInfo; }
            set
            {
                additionalInfo = value;
                FirePropertyChanged("AdditionalInfo");
            }
        }

        /// <summary>
        /// Stays null when the constructor could not load the country list.
        /// </summary>
        public ObservableCollection<CountryDataCs> Countries
        {
            get { return countries; }
            set
            {
                countries = value;
                FirePropertyChanged("Countries");
            }
        }

        /// <summary>
        /// A null selection empties Country, CountryAbbreviation and InfoEmail; each of those
        /// setters raises its own notice, and Country also raises CountryRequired. Setting Country
        /// directly does not change SelectedCountry.
        /// </summary>
        public CountryDataCs SelectedCountry
        {
            get { return selectedCountry; }
            set
            {
                selectedCountry = value;
                FirePropertyChanged("SelectedCountry");

                Country = selectedCountry?.Name ?? string.Empty;
                CountryAbbreviation = selectedCountry?.Abbreviation ?? string.Empty;
                InfoEmail = selectedCountry?.Email ?? string.Empty;
            }
        }

        /// <summary>
        /// Only stored and announced; Validate ignores it.
        /// </summary>
        public bool IsStudent
        {
            get { return isStudent; }
            set
            {
                isStudent = value;
                FirePropertyChanged("IsStudent");
            }
        }

        /// <summary>
        /// Computed from the backing fields on each read, and refreshed in the UI only because the
        /// matching setters raise them. Whitespace-only text such as "  " counts as missing.
        /// </summary>
        public bool NameRequired => string.IsNullOrWhiteSpace(name);
        public bool SurnameRequired => string.IsNullOrWhiteSpace(surname);
        public bool EmailRequired => string.IsNullOrWhiteSpace(email);
        public bool PhoneRequired => string.IsNullOrWhiteSpace(phone);
        public bool CompanyRequired => string.IsNullOrWhiteSpace(company);
        public bool CityRequired => string.IsNullOrWhiteSpace(city);
        public bool CountryRequired => string.IsNullOrWhiteSpace(country);
        public bool AddressRequired => string.IsNullOrWhiteSpace(address);

        /// <summary>
        /// Validate only ever sets this to true; it is not cleared by a later successful
        /// validation.
        /// </summary>
        public bool InvalidatedAtLeastOnce
        {
            get { return invalidatedAtLeastOnce; }
            set
            {
                invalidatedAtLeastOnce = value;
                FirePropertyChanged("InvalidatedAtLeastOnce");
            }
        }

        /// <summary>
        /// Backing fields start empty, so every *Required flag is true before any input.
        /// </summary>
        private string country = string.Empty;
        private string company = string.Empty;
        private string name = string.Empty;
        private string surname = string.Empty;
        private string address = string.Empty;
        private string city = string.Empty;
        private string region = string.Empty;
        private string zip = string.Empty;
        private string email = string.Empty;
        private string phone = string.Empty;
        private string fax = string.Empty;
        private string seller = string.Empty;
        private string activity = string.Empty;
        private string license = string.Empty;
        private string infoEmail = string.Empty;
        private string countryAbbreviation = string.Empty;
        private string additionalInfo = string.Empty;
        private ObservableCollection<CountryDataCs> countries;
        private CountryDataCs selectedCountry;
        private bool isStudent = false;
        private bool isTrial = false;
        private bool invalidatedAtLeastOnce = false;

        /// <summary>
        /// Source of the localized labels; each Str* property returns null when it is null, and
        /// otherwise passes an English default text to Translate.
        /// </summary>
        LicenseWizardData licenseWizardData;

        public string StrName
        {
            get { return licenseWizardData?.Translate(TranslatableStringIds.Name, "Name"); }
        }
        public string StrSurname
        {
            get { return licenseWizardData?.Translate(TranslatableStringIds.Surname, "Surname"); }
        }
        public string StrEmail
        {
            get { return licenseWizardData?.Translate(TranslatableStringIds.Email, "E-mail"); }
        }
        public string StrPhoneNumber
        {
            get { return licenseWizardData?.Translate(TranslatableStringIds.PhoneNumber, "Phone number"); }
        }
        public string StrCompany
        {
            get { return licenseWizardData?.Translate(TranslatableStringIds.Company, "Company"); }
        }
        public string StrAreYouStudent
        {
            get { return licenseWizardData?.Translate(TranslatableStringIds.AreYouStudent, "Are you a student?"); }
        }
        public string StrCity
        {
            get { return licenseWizardData?.Translate(TranslatableStringIds.City, "City"); }
        }
        public string StrZipCode
        {
            get { return licenseWizardData?.Translate(TranslatableStringIds.ZipCode, "Zip code"); }
        }
        public string StrCountry
        {
            get { return licenseWizardData?.Translate(TranslatableStringIds.Country, "Country"); }
        }
        public string StrAddress
        {
            get { return licenseWizardData?.Translate(TranslatableStringIds.Address, "Address"); }
        }
        public string StrOptional
        {
            get { return licenseWizardData?.Translate(TranslatableStringIds.Optional, "optional"); }
        }
        public string StrRequired
        {
            get { return licenseWizardData?.Translate(TranslatableStringIds.Required, "*required"); }
        }

        /// <summary>
        /// Loads the country list, then sets SelectedCountry to null, which empties Country,
        /// CountryAbbreviation and InfoEmail and raises their notices.
        /// </summary>
        public UserInfoCs(LicenseWizardData licenseWizardData)
        {
            this.licenseWizardData = licenseWizardData;

            List<CountryDataCs> tmpCountries = null;
            // GetCountries fills the list through its ref parameter. Countries is assigned only
            // when the call returns true; a null licenseWizardData makes the comparison false, so
            // Countries then stays null.
            if (licenseWizardData?.LicenseWrapperManager.GetCountries(ref tmpCountries) == true)
            {
                Countries = new ObservableCollection<CountryDataCs>(tmpCountries);
            }

            // initialize to no selection
            SelectedCountry = null;
        }

        /// <summary>
        /// Checks only Name, Surname, EMail, Phone, Company and Country; City and Address have
        /// flags but are not part of the check. For example, a form with everything filled except
        /// Phone returns false and sets InvalidatedAtLeastOnce.
        /// </summary>
        public bool Validate()
        {
            bool valid = !NameRequired && !SurnameRequired && !EmailRequired && !PhoneRequired && !CompanyRequired && !CountryRequired;
            if (!valid)
            {
                InvalidatedAtLeastOnce = true;
            }
            return valid;
        }
    }
}
