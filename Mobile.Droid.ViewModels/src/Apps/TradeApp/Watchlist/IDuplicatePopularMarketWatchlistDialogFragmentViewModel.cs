/*
 * Simple dialog contract with an editable Name, whose setter is marked as used implicitly, and a
 * read-only Description.
 */
using JetBrains.Annotations;
using Mobile.ViewModels.Dialogs.Base;

namespace Mobile.Droid.ViewModels.Apps.TradeApp.Watchlist
{
    public interface IDuplicatePopularMarketWatchlistDialogFragmentViewModel : ISimpleDialogViewModel
    {
        string Name { get; [UsedImplicitly] set; }
        string Description { get; }
    }
}
