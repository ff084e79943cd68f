/*
 * Decides whether the blotter's "loading more" indicator is visible. It is visible only while the
 * repository reports more history and the user has scrolled to the last item. The scroll position
 * arrives through a shared thread-safe index field. Changes to that index, to the item list or to
 * HasMoreHistory all re-evaluate one calculated field. A change to the item list clears the
 * scrolled-to-bottom flag, so the indicator stays hidden until the user reaches the new last item.
 * Dispose detaches the same three handlers the constructor attaches.
 */
using Core.Container.Attributes;
using Mobile.Domain.Blotter;
using Mobile.Domain.Blotter.Events;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Apps.Blotter
{
  [Export(InstanceKind.PerTag, "Blotter", typeof(IBlotterLoadingMoreViewModel))]
  public class BlotterLoadingMoreViewModel : ViewModel, IBlotterLoadingMoreViewModel
  {
    private readonly IBlotterItemRepository _blotterItemRepository;
    private bool _hasUserScrolledToBottom;
    private readonly ICalculatedField<bool> _isLoadingMoreField;
    private readonly IThreadSafeField<int> _lastShownItemIndexMutable;

    public BlotterLoadingMoreViewModel(IBlotterItemRepository blotterItemRepository,
                                       IThreadSafeField<int> lastShownItemIndexMutable)
    {
      _blotterItemRepository = blotterItemRepository;
      _lastShownItemIndexMutable = lastShownItemIndexMutable;

      // The name passed here matches the IsVisible property below, which reads this field's value.
      _isLoadingMoreField = CalculatedFields.CreateCalculatedField(this, "IsVisible", () =>
        (_blotterItemRepository.HasMoreHistory.Value && _hasUserScrolledToBottom));

      _lastShownItemIndexMutable.Changed += OnLastShownItemIndexChanged;
      _blotterItemRepository.HasMoreHistory.Invalidated += OnBlotterItemRepositoryIsLoadingMoreChanged;
      _blotterItemRepository.Items.Changed += OnBlotterItemRepositoryItemsChanged;
    }

    public bool IsVisible => _isLoadingMoreField.Value;

    private void OnLastShownItemIndexChanged()
    {
      // Any index at or past the last item counts as reaching the bottom. With 20 items, index 18
      // returns early and index 19 sets the flag. With 0 items, Count - 1 is -1, so any index
      // counts. This handler only ever sets the flag; clearing it happens when the items change.
      if (_lastShownItemIndexMutable.Get() < _blotterItemRepository.Items.Count - 1)
      {
        return;
      }

      _hasUserScrolledToBottom = true;

      _isLoadingMoreField.Refresh();
    }

    private void OnBlotterItemRepositoryItemsChanged()
    {
      // New items move the bottom, so an earlier scroll no longer counts.
      _hasUserScrolledToBottom = false;
      _isLoadingMoreField.Refresh();
    }

    private void OnBlotterItemRepositoryIsLoadingMoreChanged()
    {
      _isLoadingMoreField.Refresh();
    }

    public void Dispose()
    {
      _blotterItemRepository.HasMoreHistory.Invalidated -= OnBlotterItemRepositoryIsLoadingMoreChanged;
      _lastShownItemIndexMutable.Changed -= OnLastShownItemIndexChanged;
      _blotterItemRepository.Items.Changed -= OnBlotterItemRepositoryItemsChanged;
    }
  }
}
