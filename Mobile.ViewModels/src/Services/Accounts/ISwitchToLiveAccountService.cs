/*
 * Attempts a switch to live and reports which of three outcomes occurred.
 */
namespace Mobile.ViewModels.Services.Accounts
{
    public interface ISwitchToLiveAccountService
    {
        SwitchToLiveResult TryToSwitchToLive();
    }
}
