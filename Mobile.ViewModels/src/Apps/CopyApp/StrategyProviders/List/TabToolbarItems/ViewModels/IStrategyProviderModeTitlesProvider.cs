/*
 * Supplies the non-null titles of the list layout and the cards layout options.
 */
using JetBrains.Annotations;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems.ViewModels
{
    public interface IStrategyProviderModeTitlesProvider
    {
        [NotNull] string ListLayoutTitle { get; }
        [NotNull] string CardsLayoutTitle { get; }
    }
}
