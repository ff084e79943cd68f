/*
 * Holds registration details as a data contract in which the birth date travels as text:
 * DateOfBirth itself is not a data member, and DateOfBirthJson converts it to and from a string
 * during serialization.
 */
using System;
using System.Runtime.Serialization;
using System.Globalization;

namespace Mobile.Domain.ProfileManagement
{
    [DataContract]
    public class RegistrationData
    {
        [DataMember(Name = "FirstName")]
        public string FirstName { get; set; }
        [DataMember(Name = "Surname")]
        public string Surname { get; set; }
        public DateTime? DateOfBirth { get; set; }

        [DataMember(Name = "DateOfBirth")]
        public string DateOfBirthJson
        {
            get
            {
                // A null DateOfBirth is sent as a null string.
                if (DateOfBirth == null)
                {
                    return null;
                }
                // The R pattern produces RFC 1123 text ending in GMT, and the stored value is
                // formatted as it is rather than converted first.
                return ((DateTime)DateOfBirth).ToString("R");
            }
            set
            {
                DateTime date;
                // TryParse uses the invariant culture and keeps the written day. Null or unparseable text leaves the previous
                // DateOfBirth in place rather than clearing it.
                if (DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out date))
                {
                    DateOfBirth = date;
                }
            }
        }
        [DataMember(Name = "StreetAddress")]
        public string StreetAddress { get; set; }
        [DataMember(Name = "City")]
        public string City { get; set; }
        /// <summary>
        /// Phone is the only member marked IsRequired = false explicitly; that is also the default,
        /// so every member may be absent on input.
        /// </summary>
        [DataMember(Name = "Phone", IsRequired = false)]
        public string Phone { get; set; }
        [DataMember(Name = "PostalCode")]
        public string PostalCode { get; set; }
        [DataMember(Name = "Country")]
        public string Country { get; set; }
        [DataMember(Name = "AreAllConditionsAccepted")]
        public bool AreAllConditionsAccepted { get; set; }
        [DataMember(Name = "Email")]
        public string Email { get; set; }
    }
}
