/*
 * Toolbar item kinds with explicit values from 0 to 19. Several come in opposite pairs, such as
 * MarkFavorite and UnmarkFavorite or FullScreen and CollapseScreen, so a state change swaps the
 * kind.
 */
namespace Mobile.ViewModels.Base.TabToolbarItems
{
    public enum TabToolbarItemKind
    {
        FindAndAddSymbols = 0,
        AggregatePositions = 1,
        UnaggregatePositions = 2,
        Filter = 3,
        FilterActive = 4,
        StrategyProvidersCards = 5,
        StrategyProvidersList = 6,
        Menu = 7,
        TopMenu = 8,
        Search = 9,
        Sort = 10,
        MarkFavorite = 11,
        UnmarkFavorite = 12,
        Share = 13,
        FilterFollowers = 14,
        Help = 15,
        Email = 16,
        Settings = 17,
        FullScreen = 18,
        CollapseScreen = 19
    }
}
