/*
 * Converts the CId GUI settings protobuf response, the same type IGuiSettingsTranslator reads,
 * into KYC GUI settings info.
 */
namespace Mobile.Infrastructure.Server.ProfileManagement
{
    using Core.GuiSettings.Kyc;
    using Core.Protobuf.CId.Messages;

    public interface IKycGuiSettingsInfoTranslator
    {
        KycGuiSettingsInfo ToDomain(ProtoCIDGetGuiSettingsRes proto);
    }
}
