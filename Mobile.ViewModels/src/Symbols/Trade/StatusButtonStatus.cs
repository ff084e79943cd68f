/*
 * Two-state flag for the status button: enabled or disabled.
 */
namespace Mobile.ViewModels.Symbols.Trade
{
    public enum StatusButtonStatus
    {
        Enabled,
        Disabled
    }
}
