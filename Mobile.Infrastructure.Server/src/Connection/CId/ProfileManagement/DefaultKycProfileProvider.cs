using Core.Container.Attributes;
using Mobile.Domain.CId.ProfileManagement;

namespace Mobile.Infrastructure.Server.Connection.CId.ProfileManagement
{
    /// <summary>
    /// The profile before the server's KYC is loaded: every answer empty and every answer not yet
    /// valid. Each call gives new instances, since the repository fills them in place.
    /// </summary>
    [Export(typeof(IDefaultKycProfileProvider))]
    public sealed class DefaultKycProfileProvider : IDefaultKycProfileProvider
    {
        public KycProfile GetDefaultProfile()
        {
            return new KycProfile();
        }

        public KycProfileValidityInformation GetDefaultProfileValidityInformation()
        {
            return new KycProfileValidityInformation();
        }
    }
}
