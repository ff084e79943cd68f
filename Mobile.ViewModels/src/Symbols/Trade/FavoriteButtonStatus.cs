/*
 * Two-state favorite button flag; Enabled is zero and therefore the default.
 */
namespace Mobile.ViewModels.Symbols.Trade
{
    public enum FavoriteButtonStatus
    {
        Enabled,
        Disabled
    }
}
