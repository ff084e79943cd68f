/*
 * Declares a factory with one method per editable KYC profile field, and the constants that number
 * the personal-info and address property groups. Every field comes back as a string property view
 * model except date of birth.
 */
using Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties;
using Mobile.ViewModels.Kyc.Properties.Editable.StringProperties;

namespace Mobile.ViewModels.Kyc.Properties.Editable.Factories
{
    public interface IEditablePropertiesFactory
    {
        IKycProfileStringPropertyViewModel CreateFirstName();

        IKycProfileStringPropertyViewModel CreateLastName();

        IKycProfileStringPropertyViewModel CreatePhone();

        IKycProfileStringPropertyViewModel CreateStreetAddress();

        IKycProfileStringPropertyViewModel CreateCity();

        IKycProfileStringPropertyViewModel CreateZip();

        /// <summary>
        /// Date of birth is the only field exposed as a date view model rather than a string one.
        /// </summary>
        IKycProfileDatePropertyViewModel CreateDateOfBirth();

        IKycProfileStringPropertyViewModel CreateEmail();
    }

    /// <summary>
    /// Integer ids for the two property groups. Only the values 1 and 2 are defined.
    /// </summary>
    public static class PropertyGroupNumbers
    {
        public const int PersonalInfoGroupNumber = 1;
        public const int AddressGroupNumber = 2;
    }
}
