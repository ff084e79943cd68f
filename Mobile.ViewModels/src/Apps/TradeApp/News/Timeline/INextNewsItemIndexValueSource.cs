/*
 * Nullable int value source per dependency for the next news item index.
 */
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.News.Timeline
{
    public interface INextNewsItemIndexValueSource : IValueSourcePerDependency<int?>
    {
    }
}
