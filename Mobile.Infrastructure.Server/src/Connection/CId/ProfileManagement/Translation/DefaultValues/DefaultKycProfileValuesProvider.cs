/*
 * Supplies fallback KYC profile values for fields that a server message leaves empty. The shared
 * base class computes the birth date and the email, and the subclass fixes the leverage to null
 * and the US-tax flag to false.
 */
namespace Mobile.Infrastructure.Server.Connection.CId.ProfileManagement.Translation.DefaultValues
{
    using System;

    using Domain.Connection;

    public class DefaultKycProfileValuesProvider : DefaultKycProfileValuesProviderBase, IDefaultKycProfileValuesProvider
    {
        public DefaultKycProfileValuesProvider(ICIdMainConnectionStatusProvider cIdConnectionManager)
            : base(cIdConnectionManager)
        {
        }

        public string DesiredAccountLeverage => null;

        public bool IsUsCitizenForTaxPurpose => false;
    }

    public class DefaultKycProfileValuesProviderBase
    {
        private readonly ICIdMainConnectionStatusProvider _cIdConnectionManager;

        public DefaultKycProfileValuesProviderBase(ICIdMainConnectionStatusProvider cIdConnectionManager)
        {
            _cIdConnectionManager = cIdConnectionManager;
        }

        public DateTime? DateOfBirth
        {
            get
            {
                // Recomputed on every read from local time: eighteen years back, then one more
                // day, so the date lands just past an eighteenth birthday.
                var dateOfBirth = DateTime.Now;
                dateOfBirth = dateOfBirth.AddYears(-18);
                return dateOfBirth.AddDays(-1);
            }
        }

        /// <summary>
        /// The explicit cast throws if the status provider does not also implement
        /// ICIdLoggedInUserService; with no logged-in user, the email is null.
        /// </summary>
        public string DefaultEmail => ((ICIdLoggedInUserService)_cIdConnectionManager).LoggedInUser?.Email;
    }
}
