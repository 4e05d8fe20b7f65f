/*
 * Holds the contact and registration details sent with a trial request. Serialized with default
 * settings, each property becomes a JSON member of the same name. IsStudent travels as text, while
 * IsTrial is a boolean.
 */
namespace DalvoVex.Trial.Models
{
    public class UserInfo
    {
        public string Country { get; set; }
        public string Company { get; set; }
        public string Name { get; set; }
        public string Surname { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string Region { get; set; }
        public string Zip { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
        public string Seller { get; set; }
        public string Activity { get; set; }
        public string License { get; set; }
        public string InfoEmail { get; set; }
        public string CountryAbbreviation { get; set; }
        public string AdditionalInfo { get; set; }
        public string IsStudent { get; set; }
        public bool IsTrial { get; set; }
    }
}
