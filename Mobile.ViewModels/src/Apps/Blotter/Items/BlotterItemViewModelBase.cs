/*
 * Base for blotter item view models. The constructor copies the id, item type and analytic type
 * from the item and builds a thread-safe time-text view model through the factory. OnShown sends
 * the shown analytic event at most once per instance, and later calls do nothing. Dispose releases
 * the time view model, so an override that skips the base call leaves it undisposed.
 */
using Mobile.Domain.Analytic;
using Mobile.Domain.Blotter.Events;
using Mobile.ViewModels.Apps.Blotter.Analytic.Events;
using Mobile.ViewModels.Apps.Blotter.ValueSources;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.Blotter.Items
{
  public abstract class BlotterItemViewModelBase : ViewModel, IBlotterItemViewModel
  {
    protected readonly string AnalyticItemType;
    protected readonly IAnalyticService AnalyticService;
    private bool _isShownAnalyticEventTrackedAlready;

    protected BlotterItemViewModelBase(IBlotterItem blotterItem,
                                       IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory,
                                       IAnalyticService analyticService)
    {
      AnalyticService = analyticService;
      ItemId = blotterItem.DynamicAndNotUniqueId;
      ItemType = blotterItem.ItemType;
      AnalyticItemType = blotterItem.AnalyticItemType;
      TimeViewModel = blotterTimeValueSourceFactory.Create(blotterItem).ToThreadSafeViewModel();
    }

    protected long? ItemId { get; }

    public void OnShown()
    {
      TrackShownAnalyticEventIfNeeded();
    }

    public BlotterItemType ItemType { get; }

    public IThreadSafeValueSourceViewModel<string> TimeViewModel { get; }

    private void TrackShownAnalyticEventIfNeeded()
    {
      if (_isShownAnalyticEventTrackedAlready)
      {
        return;
      }

      AnalyticService.Track(new BlotterEventShownAnalyticEvent(ItemId, AnalyticItemType));
      // The flag is set only after Track returns. If Track throws, the flag stays false and the
      // next OnShown tries again.
      _isShownAnalyticEventTrackedAlready = true;
    }

    public virtual void Dispose()
    {
      TimeViewModel.Dispose();
    }
  }
}
