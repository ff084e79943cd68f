/*
 * Shows single toasts, with one variant that shows only when test tools are enabled, and can be
 * turned off for UI tests.
 */
namespace Mobile.ViewModels.Services
{
    public interface IToastService
    {
        void ShowSingleToastIfTestToolsEnabled(string message);

        void ShowSingleToast(string message);

        void TurnOffForUITests();
    }
}
