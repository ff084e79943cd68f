using Mobile.Domain.ValueSources;

namespace Mobile.Domain.Tutorial
{
    /// <summary>
    /// True while the tutorial limits the watchlist to its own symbols.
    /// </summary>
    public interface IShouldFilterWatchlistForTutorialValueSource : IValueSource<bool>
    {
    }
}
