/*
 * Compares an original and a modified KYC message for a broker and computes the resulting update
 * request.
 */
using Core.Protobuf.CId.Messages;

namespace Mobile.Infrastructure.Server.Connection.CId.ProfileManagement
{
    public interface IUpdateKycRequestCalculator
    {
        UpdateKycRequestCalculationResult Calculate(string brokerName, ProtoCIDPellaroKyc original, ProtoCIDPellaroKyc modified);
    }
}
