/*
 * Turns a ProtoSLPartnerSettings message into domain ISponsorSettings.
 */
using Core.Protobuf.Social;
using Mobile.Domain.Social;

namespace Mobile.Infrastructure.Server.Repositories.Social.InviteLinks
{
    public interface ISponsorSettingsTranslator
    {
        ISponsorSettings Translate(ProtoSLPartnerSettings protoSLSponsorSettings);
    }
}
