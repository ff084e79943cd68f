/*
 * The three tabs the copy app can show; the members take the default values 0, 1 and 2.
 */
namespace Mobile.ViewModels.Apps.CopyApp
{
    public enum CopyAppTabKind
    {
        FilteredStrategyProviders,
        Copying,
        FavoriteStrategyProviders
    }
}
