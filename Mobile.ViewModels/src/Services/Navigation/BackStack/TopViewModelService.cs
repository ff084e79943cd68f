/*
 * Tracks the top of the main-thread back stack twice, once including dialog view models and once
 * skipping them, and republishes changes as events. Each back-stack change re-reads both top items
 * and moves the ViewModelCreated subscriptions to them. It then re-subscribes to selected-tab
 * changes when the top non-dialog view model is a tabbed page, and raises the change events. From
 * this state it derives the tab-or-page view model and forwards the current tab to the UI-thread
 * service through the dispatcher.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Dialogs.Base;

namespace Mobile.ViewModels.Services.Navigation.BackStack
{
	[Export(typeof(ITopViewModelService))]
	public sealed class TopViewModelService : ITopViewModelService
	{
		/// <summary>
		/// Cached so Dispose unsubscribes from the same collection the constructor subscribed to.
		/// </summary>
		private readonly INotifyCollectionChanged _backStack;
		private readonly IMainThreadBackStack _mainThreadBackStack;
		private readonly IUIThreadDispatcher _uiThreadDispatcher;
		private readonly IUIThreadTopViewModelService _uiThreadTopViewModelService;

		private ITabbedPageViewModel _currentTopTabbedPageViewModel;
		private INotifyPropertyChanged _tabOrNavigatableViewModel;
		private INotifyPropertyChanged _tabOrNavigatableViewModelExceptDialogsChanged;
		private IBackStackItem _topBackStackItem;
		private IBackStackItem _topBackStackItemExceptDialogs;


		public TopViewModelService(IMainThreadBackStack mainThreadBackStack,
		                           IUIThreadDispatcher uiThreadDispatcher,
		                           IUIThreadTopViewModelService uiThreadTopViewModelService)
		{
			_mainThreadBackStack = mainThreadBackStack;
			_uiThreadDispatcher = uiThreadDispatcher;
			_uiThreadTopViewModelService = uiThreadTopViewModelService;

			_backStack = _mainThreadBackStack.BackStack;

			_backStack.CollectionChanged += OnBackStackCollectionChanged;

			// Initial read, so the properties reflect a back stack that already holds items before
			// the first CollectionChanged arrives.
			UpdateTopItemsAndRaiseChanged();
		}


		/// <summary>
		/// Reads the item's ViewModel on each access, so the value changes both when the top item
		/// changes and when that item raises ViewModelCreated.
		/// </summary>
		public INavigatableViewModel NavigatableViewModel => _topBackStackItem?.ViewModel;
		public INavigatableViewModel NavigatableViewModelExceptDialogs => _topBackStackItemExceptDialogs?.ViewModel;
		public Type TypeOfNavigatableViewModel => _topBackStackItem?.ViewModelType;
		public Type TypeOfNavigatableViewModelExceptDialogs => _topBackStackItemExceptDialogs?.ViewModelType;
		public ITabViewModel MainThreadCurrentTabViewModel => _currentTopTabbedPageViewModel?.SelectedTabViewModel;

		public INotifyPropertyChanged TabOrNavigatableViewModel
		{
			get => _tabOrNavigatableViewModel;
			private set
			{
				// Equals suppresses the event when a refresh recalculates the same view model,
				// which happens on many tab or top-item updates.
				if (Equals(_tabOrNavigatableViewModel, value)) return;

				var oldValue = _tabOrNavigatableViewModel;
				_tabOrNavigatableViewModel = value;

				TabOrNavigatableViewModelChanged.Raise(oldValue, value);
			}
		}


		public INotifyPropertyChanged TabOrNavigatableViewModelExceptDialogs
		{
			get => _tabOrNavigatableViewModelExceptDialogsChanged;
			private set
			{
				if (Equals(_tabOrNavigatableViewModelExceptDialogsChanged, value)) return;

				_tabOrNavigatableViewModelExceptDialogsChanged = value;

				TabOrNavigatableViewModelExceptDialogsChanged.Raise();
			}
		}

		public event Action NavigatableViewModelChanged;
		public event Action TypeOfNavigatableViewModelChanged;

		public event Action TypeOfNavigatableViewModelExceptDialogsChanged;
		public event Action NavigatableViewModelExceptDialogsChanged;

		public event Action MainThreadCurrentTabViewModelChanged;
		public event Action<object, object> TabOrNavigatableViewModelChanged;
		public event Action TabOrNavigatableViewModelExceptDialogsChanged;

		private void OnBackStackCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => UpdateTopItemsAndRaiseChanged();

		/// <summary>
		/// Order matters. Both top items are refreshed before the tabbed-page step, which reads
		/// NavigatableViewModelExceptDialogs and, through UpdateTabOrNavigatableViewModels, both
		/// properties. Events are raised last so handlers see the final state.
		/// </summary>
		private void UpdateTopItemsAndRaiseChanged()
		{
			UpdateTopItem();
			UpdateTopExceptDialogsItem();
			SubscribeToTabbedPageViewModelIfNeeded();

			RaiseChangedEvents();
		}

		private void RaiseChangedEvents()
		{
			NavigatableViewModelChanged.Raise();
			TypeOfNavigatableViewModelChanged.Raise();
			// When the top is a dialog, the except-dialogs events are not raised from here. An
			// empty stack gives a null type, which is not treated as a dialog, so the events are
			// raised.
			if (!IsDialogViewModel(TypeOfNavigatableViewModel))
			{
				NavigatableViewModelExceptDialogsChanged.Raise();
				TypeOfNavigatableViewModelExceptDialogsChanged.Raise();
			}
		}

		private void UpdateTopItem()
		{
			// Detach from the old top before replacing it, so only the current top item's creation
			// reaches OnTopViewModelCreated.
			if (_topBackStackItem != null)
			{
				_topBackStackItem.ViewModelCreated -= OnTopViewModelCreated;
			}


			_topBackStackItem = _mainThreadBackStack.BackStack
			                                        .LastOrDefault();

			if (_topBackStackItem != null)
			{
				_topBackStackItem.ViewModelCreated += OnTopViewModelCreated;
			}
		}

		private void UpdateTopExceptDialogsItem()
		{
			if (_topBackStackItemExceptDialogs != null)
			{
				_topBackStackItemExceptDialogs.ViewModelCreated -= OnTopViewModelExceptDialogsCreated;
			}

			_topBackStackItemExceptDialogs = _mainThreadBackStack.BackStack
			                                                     .LastOrDefault(t => !IsDialogViewModel(t.ViewModelType));

			if (_topBackStackItemExceptDialogs != null)
			{
				_topBackStackItemExceptDialogs.ViewModelCreated += OnTopViewModelExceptDialogsCreated;
			}
		}

		/// <summary>
		/// When the top item is not a dialog, it is also the except-dialogs item, so this handler
		/// and OnTopViewModelExceptDialogsCreated both run for the same creation.
		/// </summary>
		private void OnTopViewModelCreated()
		{
			NavigatableViewModelChanged.Raise();
			UpdateTabOrNavigatableViewModels();
		}

		private void OnTopViewModelExceptDialogsCreated()
		{
			NavigatableViewModelExceptDialogsChanged.Raise();
			SubscribeToTabbedPageViewModelIfNeeded();
		}

		private void SubscribeToTabbedPageViewModelIfNeeded()
		{
			if (_currentTopTabbedPageViewModel != null)
			{
				_currentTopTabbedPageViewModel.SelectedTabViewModelChanged -= OnSelectedTabViewModelChanged;
			}

			// The as-cast yields null for a page that is not tabbed, or when there is no such view
			// model. That leaves no tab subscription and makes MainThreadCurrentTabViewModel null.
			_currentTopTabbedPageViewModel = NavigatableViewModelExceptDialogs as ITabbedPageViewModel;

			if (_currentTopTabbedPageViewModel != null)
			{
				_currentTopTabbedPageViewModel.SelectedTabViewModelChanged += OnSelectedTabViewModelChanged;
			}

			MainThreadCurrentTabViewModelChanged.Raise();

			UpdateTabOrNavigatableViewModels();
			UpdateUIThreadCurrentTabViewModel();
		}

		private void OnSelectedTabViewModelChanged()
		{
			MainThreadCurrentTabViewModelChanged.Raise();
			UpdateTabOrNavigatableViewModels();
			UpdateUIThreadCurrentTabViewModel();
		}

		private void UpdateTabOrNavigatableViewModels()
		{
			TabOrNavigatableViewModel = CalculateTabOrNavigatableViewModel();
			TabOrNavigatableViewModelExceptDialogs = CalculateTabOrNavigatableViewModelExceptDialogs();
		}

		private INotifyPropertyChanged CalculateTabOrNavigatableViewModel()
		{
			// Same reference means the top item is not a dialog, or both are null, so the selected
			// tab wins if there is one. Example: a stack of [tabbed page with tab A, dialog D]
			// gives D here and tab A for the except-dialogs value. A stack of [tabbed page with
			// tab A] gives tab A for both.
			if (ReferenceEquals(NavigatableViewModel, NavigatableViewModelExceptDialogs))
				return CalculateTabOrNavigatableViewModelExceptDialogs();

			INotifyPropertyChanged viewModel = NavigatableViewModel;
			return viewModel;
		}

		private INotifyPropertyChanged CalculateTabOrNavigatableViewModelExceptDialogs()
		{
			var tabViewModel = (INotifyPropertyChanged)MainThreadCurrentTabViewModel
			                   ?? NavigatableViewModelExceptDialogs;

			return tabViewModel;
		}

		private void UpdateUIThreadCurrentTabViewModel()
		{
			// Captured before dispatch, so the UI thread receives the tab that is current now
			// rather than whatever the property returns when the delegate runs.
			var viewModel = MainThreadCurrentTabViewModel;
			// Not awaited and given PublicCancellationToken.None, so Dispose does not stop updates
			// that are already queued.
			_uiThreadDispatcher.ExecuteAsync(() => _uiThreadTopViewModelService.UIThreadCurrentTabViewModel = viewModel,
			                                 default(DispatcherPriority),
			                                 PublicCancellationToken.None);
		}

		private static bool IsDialogViewModel(Type viewModelType) => viewModelType != null
		                                                             && viewModelType.IsAssignableTo<IDialogViewModel>();

		public void Dispose()
		{
			_backStack.CollectionChanged -= OnBackStackCollectionChanged;

			if (_topBackStackItem != null)
			{
				_topBackStackItem.ViewModelCreated -= OnTopViewModelCreated;
			}

			_topBackStackItem = null;

			if (_topBackStackItemExceptDialogs != null)
			{
				_topBackStackItemExceptDialogs.ViewModelCreated -= OnTopViewModelExceptDialogsCreated;
			}

			_topBackStackItemExceptDialogs = null;

			if (_currentTopTabbedPageViewModel != null)
			{
				_currentTopTabbedPageViewModel.SelectedTabViewModelChanged -= OnSelectedTabViewModelChanged;
			}

			_currentTopTabbedPageViewModel = null;
		}
	}
}
