/*
 * Tracks the page on top of navigation, ignoring dialogs, and exposes what the action bar binds
 * to. Each time the top page changes, the subscriptions move from the old page to the new one.
 * These are the page's PropertyChanged for title updates and, when the page offers a symbol
 * selector, its symbol-context event. The symbol selector view model is created and owned here,
 * and it is disposed when replaced or on Dispose. The title view type comes from a separate
 * provider and is only relayed.
 */
using System;
using System.ComponentModel;
using Core.Container;
using Mobile.Domain.Context;
using Mobile.ViewModels.Accounts.Selector;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.SymbolSelector;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Controls.ActionBar
{
    /// <summary>
    /// Follows the top page (dialogs skipped): its title, its account selector or a symbol selector
    /// for its symbol context, and whether it hides the action bar.
    /// </summary>
    public class ActionBarViewModel : ViewModel, IActionBarViewModel
    {
        private readonly ITopViewModelService _topViewModelService;
        private readonly ITitleViewTypeProvider _titleViewTypeProvider;
        private readonly IFactory<ISymbolContext, ISymbolSelectorViewModel> _symbolSelectorViewModelFactory;
        /// <summary>
        /// The page currently followed. It is kept so its PropertyChanged handler can be removed
        /// when another page takes its place.
        /// </summary>
        private INavigatableViewModel _topViewModel;
        /// <summary>
        /// The top page cast to a symbol selector provider, or null. It is kept so its context
        /// event can be unhooked later.
        /// </summary>
        private ISymbolSelectorProvider _symbolSelectorProvider;
        /// <summary>
        /// Created and owned by this class, and replaced on every page or symbol-context change.
        /// </summary>
        private ISymbolSelectorViewModel _symbolSelectorViewModel;

        public ActionBarViewModel(ITopViewModelService topViewModelService, ITitleViewTypeProvider titleViewTypeProvider,
            ITopRightButtonsViewModel topRightButtonsViewModel,
            IFactory<ISymbolContext, ISymbolSelectorViewModel> symbolSelectorViewModelFactory)
        {
            _topViewModelService = topViewModelService;
            _titleViewTypeProvider = titleViewTypeProvider;
            _symbolSelectorViewModelFactory = symbolSelectorViewModelFactory;
            TopRightButtonsViewModel = topRightButtonsViewModel;

            _topViewModelService.NavigatableViewModelExceptDialogsChanged += OnTopViewModelChanged;
            _titleViewTypeProvider.TypeChanged += OnTitleViewTypeChanged;
            // Runs once at construction, so the properties reflect the page already on top before
            // any change event arrives.
            OnTopViewModelChanged();
        }

        public string PlainTitle => _topViewModel?.Title;

        public ILinkedAccountsSelectorViewModel TraderAccountsSelectorViewModel =>
            (_topViewModel as IAccountSelectorProvider)?.LinkedAccountsSelectorViewModel;

        public ISymbolSelectorViewModel SymbolSelectorViewModel => _symbolSelectorViewModel;

        public TitleViewType TitleViewType => _titleViewTypeProvider.CurrentType;

        public ITopRightButtonsViewModel TopRightButtonsViewModel { get; }

        /// <summary>
        /// A page implementing IHidesActionBar hides the bar. Every other page shows it, and so
        /// does having no page.
        /// </summary>
        public ActionBarState State => _topViewModel is IHidesActionBar ? ActionBarState.None : ActionBarState.Visible;

        private void OnTopViewModelChanged()
        {
            // The old page is unhooked first, so a page that was left stops driving this bar's
            // title.
            if (_topViewModel != null)
            {
                _topViewModel.PropertyChanged -= OnTopViewModelPropertyChanged;
            }

            _topViewModel = _topViewModelService.NavigatableViewModelExceptDialogs;
            if (_topViewModel != null)
            {
                _topViewModel.PropertyChanged += OnTopViewModelPropertyChanged;
            }

            if (_symbolSelectorProvider != null)
            {
                _symbolSelectorProvider.SymbolContextChanged -= UpdateSymbolSelector;
            }

            _symbolSelectorProvider = _topViewModel as ISymbolSelectorProvider;
            if (_symbolSelectorProvider != null)
            {
                _symbolSelectorProvider.SymbolContextChanged += UpdateSymbolSelector;
            }

            // Rebuilt even when the new page has no symbol context. In that case the selector
            // becomes null and the old one is disposed.
            UpdateSymbolSelector();
            RaisePropertyChanged(nameof(PlainTitle));
            RaisePropertyChanged(nameof(TraderAccountsSelectorViewModel));
            RaisePropertyChanged(nameof(State));
        }

        private void OnTopViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only title changes matter here. The page's other property changes are ignored.
            if (e.PropertyName == nameof(ITitleProvider.Title))
            {
                RaisePropertyChanged(nameof(PlainTitle));
            }
        }

        private void OnTitleViewTypeChanged()
        {
            RaisePropertyChanged(nameof(TitleViewType));
        }

        private void UpdateSymbolSelector()
        {
            var previous = _symbolSelectorViewModel;
            var symbolContext = _symbolSelectorProvider?.SymbolContext;
            // A new selector is created on every call, even when the context has not changed.
            _symbolSelectorViewModel = symbolContext == null ? null : _symbolSelectorViewModelFactory.Create(symbolContext);
            RaisePropertyChanged(nameof(SymbolSelectorViewModel));
            // The old selector is disposed only after the new one is published, so bindings move
            // to the new one first.
            previous?.Dispose();
        }

        /// <summary>
        /// Unhooks every event subscribed above and disposes the owned selector. The top page and
        /// the providers are left alone.
        /// </summary>
        public void Dispose()
        {
            _topViewModelService.NavigatableViewModelExceptDialogsChanged -= OnTopViewModelChanged;
            _titleViewTypeProvider.TypeChanged -= OnTitleViewTypeChanged;
            if (_topViewModel != null)
            {
                _topViewModel.PropertyChanged -= OnTopViewModelPropertyChanged;
            }

            if (_symbolSelectorProvider != null)
            {
                _symbolSelectorProvider.SymbolContextChanged -= UpdateSymbolSelector;
            }

            _symbolSelectorViewModel?.Dispose();
        }
    }
}
