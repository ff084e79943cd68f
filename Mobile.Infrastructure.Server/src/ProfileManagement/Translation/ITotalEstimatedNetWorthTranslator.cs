/*
 * Translates total estimated net worth between its protobuf type and the domain
 * ITotalEstimatedNetWorth wrapper, in both directions.
 */
namespace Mobile.Infrastructure.Server.ProfileManagement.Translation
{
    using Core.Protobuf.CId.Messages;
    using Domain.ProfileManagement.EnumWrappers;

    public interface ITotalEstimatedNetWorthTranslator
    {
        ITotalEstimatedNetWorth ToDomain(ProtoCIDPellaroTotalEstimatedNetWorth proto);

        ProtoCIDPellaroTotalEstimatedNetWorth ToProto(ITotalEstimatedNetWorth value);
    }
}
