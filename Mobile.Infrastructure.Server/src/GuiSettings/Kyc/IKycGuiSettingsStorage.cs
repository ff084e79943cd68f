/*
 * Holds the current KYC GUI settings info and its version, and accepts new settings through the
 * asynchronous Store call.
 */
namespace Mobile.Infrastructure.Server.GuiSettings.Kyc
{
    using Core.GuiSettings.Kyc;
    using System.Threading.Tasks;

    public interface IKycGuiSettingsStorage
    {
        string Version { get; }

        KycGuiSettingsInfo SettingsInfo { get; }

        Task Store(KycGuiSettingsInfo settings);
    }
}
