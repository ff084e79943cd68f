/*
 * Failed is the first member, so it is this enum's default value.
 */
namespace Mobile.ViewModels.Services.Accounts
{
    public enum SwitchToLiveResult
    {
        Failed,
        SwitchedTradingAccountAccount,
        OpenedCreateLiveAccountWindow
    }
}
