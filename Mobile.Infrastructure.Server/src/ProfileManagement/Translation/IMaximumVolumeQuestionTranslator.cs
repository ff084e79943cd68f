/*
 * Translates the KYC maximum volume question answer from its protobuf type into the domain
 * IMaximumVolumeQuestion wrapper and back again.
 */
namespace Mobile.Infrastructure.Server.ProfileManagement.Translation
{
    using Core.Protobuf.CId.Messages;
    using Domain.ProfileManagement.EnumWrappers;

    public interface IMaximumVolumeQuestionTranslator
    {
        IMaximumVolumeQuestion ToDomain(ProtoCIDPellaroKycMaximumVolumeQuestion protoCidPellaroKycMaximumVolumeQuestion);

        ProtoCIDPellaroKycMaximumVolumeQuestion ToProto(IMaximumVolumeQuestion maximumVolumeQuestion);
    }
}
