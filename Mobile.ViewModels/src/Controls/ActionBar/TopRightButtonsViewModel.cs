/*
 * Mirrors the toolbar items of the top page, ignoring dialogs, as a UI-thread collection for
 * binding. It listens for top-page changes and for ToolbarItemsChanged on pages that raise it, and
 * rebuilds the collection on each event. The collection is owned here: the previous one is
 * disposed after the new one is published, and the last one is disposed on Dispose.
 */
using System;
using System.Linq;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Controls.ActionBar
{
    /// <summary>The toolbar items of the top page, refreshed when the page or its items change.</summary>
    public class TopRightButtonsViewModel : ViewModel, ITopRightButtonsViewModel
    {
        private readonly ITopViewModelService _topViewModelService;
        /// <summary>
        /// The page subscribed for item changes. It is kept so the handler can be removed when the
        /// page is replaced.
        /// </summary>
        private INotifyToolbarItemsChanged _subscribedScreen;
        private UIThreadCollection<IToolbarItemViewModel> _items;

        public TopRightButtonsViewModel(ITopViewModelService topViewModelService)
        {
            _topViewModelService = topViewModelService;
            _topViewModelService.NavigatableViewModelExceptDialogsChanged += OnTopViewModelChanged;
            OnTopViewModelChanged();
        }

        public UIThreadCollection<IToolbarItemViewModel> TabToolbarItemViewModelUIThreadCollection => _items;

        private void OnTopViewModelChanged()
        {
            if (_subscribedScreen != null)
            {
                _subscribedScreen.ToolbarItemsChanged -= UpdateItems;
            }

            _subscribedScreen = _topViewModelService.NavigatableViewModelExceptDialogs as INotifyToolbarItemsChanged;
            if (_subscribedScreen != null)
            {
                _subscribedScreen.ToolbarItemsChanged += UpdateItems;
            }

            UpdateItems();
        }

        private void UpdateItems()
        {
            // The items come from IScreenWithToolbar, an interface separate from the one that
            // signals changes. A page that is not a toolbar screen, or having no page, yields an
            // empty collection rather than null.
            var screen = _topViewModelService.NavigatableViewModelExceptDialogs as IScreenWithToolbar;
            var previous = _items;
            _items = (screen?.ToolbarItems ?? Enumerable.Empty<IToolbarItemViewModel>()).AsUIThreadCollection();
            RaisePropertyChanged(nameof(TabToolbarItemViewModelUIThreadCollection));
            previous?.Dispose();
        }

        public void Dispose()
        {
            _topViewModelService.NavigatableViewModelExceptDialogsChanged -= OnTopViewModelChanged;
            if (_subscribedScreen != null)
            {
                _subscribedScreen.ToolbarItemsChanged -= UpdateItems;
            }

            _items?.Dispose();
        }
    }
}
