using System;
using System.Linq;
using System.Reflection;
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using ProtoBuf;

namespace Mobile.Infrastructure.Server.Connection.CId.ProfileManagement
{
    /// <summary>
    /// Sends only the answers that changed: the request's KYC holds every property whose value
    /// differs between the original and the modified profile. A required field is always on the
    /// wire, so it carries the modified profile's value rather than the proto's default. With a
    /// broker name the broker's copy of the profile is updated, otherwise the user's.
    /// </summary>
    [Export(typeof(IUpdateKycRequestCalculator))]
    public sealed class UpdateKycRequestCalculator : IUpdateKycRequestCalculator
    {
        private static readonly PropertyInfo[] KycProperties = typeof(ProtoCIDPellaroKyc)
            .GetProperties(BindingFlags.Public | BindingFlags.Instance)
            .Where(property => property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0)
            .ToArray();

        public UpdateKycRequestCalculationResult Calculate(string brokerName, ProtoCIDPellaroKyc original, ProtoCIDPellaroKyc modified)
        {
            var changes = new ProtoCIDPellaroKyc();
            var hasChanges = false;

            foreach (var property in KycProperties)
            {
                var modifiedValue = property.GetValue(modified);

                if (!Equals(property.GetValue(original), modifiedValue))
                {
                    property.SetValue(changes, modifiedValue);
                    hasChanges = true;
                }
                else if (property.GetCustomAttribute<ProtoMemberAttribute>()?.IsRequired == true)
                {
                    property.SetValue(changes, modifiedValue);
                }
            }

            if (!hasChanges)
            {
                return new UpdateKycRequestCalculationResult(null);
            }

            return string.IsNullOrEmpty(brokerName)
                ? new UpdateKycRequestCalculationResult(new ProtoCIDPellaroKycUpdateUserReq { Kyc = changes })
                : new UpdateKycRequestCalculationResult(new ProtoCIDPellaroKycUpdateBrokerReq { BrokerName = brokerName, Kyc = changes });
        }
    }
}
