/*
 * Shared base for price alert list screens. Alerts from the repository's notifications pass
 * through the given filter, each one is turned into a row view model by the factory, and the rows
 * are sorted newest update first and exposed as a UI-thread collection. The unsorted row
 * collection's Changed event drives the empty flag, the cancel-all visibility and Count, and Count
 * changes are re-raised as CountChanged for the tab. Cancel-all asks for confirmation and then
 * starts removing every listed alert. The action button opens the create-alert screen and is
 * hidden when the current account is known to be shared with the user. Dispose unhooks handlers
 * and disposes the objects this class created.
 */
using Core.Tools.Cancellation;
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.Repositories;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts.ParametersFactory;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Controls.ActionButton;
using Mobile.ViewModels.Controls.Progress;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Instrumentation.Collections.Sorting;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts
{
	public abstract class PriceAlertsListViewModelBase: ViewModel, IPriceAlertsListViewModel
	{
		private readonly IAnalyticService _analyticService;
		private readonly IMobileThreadSafeField<int> _count;
		private readonly ICreateNewAlertViewModelParametersFactory _createNewAlertViewModelParametersFactory;
		private readonly ICurrentAccountIsSharedWithMeValueSource _currentAccountIsSharedWithMeValueSource;
		private readonly IDialogService _dialogService;
		private readonly ICalculatedField<bool> _isCancelAllVisible;
		private readonly ICalculatedField<bool> _isListEmpty;
		private readonly INavigationService _navigationService;
		private readonly IPriceAlertService _priceAlertService;
		private readonly IFactory<IPriceAlert, IPriceAlertViewModel> _priceAlertViewModelFactory;
		/// <summary>
		/// Unsorted rows built from the filtered alerts; they are the source for the count, the
		/// flags and the cancel-all snapshot.
		/// </summary>
		private readonly IViewModelCollection<IPriceAlertViewModel> _priceAlertViewModels;
		private readonly IPriceAlertsTabViewModelToolbarItemsProvider _toolbarItemsProvider;
		/// <summary>
		/// Protected so derived list types can reach the filtered alerts; it is disposed here in
		/// Dispose.
		/// </summary>
		protected readonly IFilteredRepositoryItemsCollection<IPriceAlert> FilteredPriceAlertSubscriptions;

		protected PriceAlertsListViewModelBase(
			IRepositoryItemsFilter<IPriceAlert> itemsFilter,
			ICreateNewAlertViewModelParametersFactory createNewAlertViewModelParametersFactory,
			ICIdPriceAlertsRepository alertsRepository,
			IDialogService dialogService,
			IFactory<IPriceAlert, IPriceAlertViewModel> priceAlertViewModelFactory,
			IFactory<ILoadingStatusProvider, ILoadingStatusViewModel> loadingStatusViewModelFactory,
			IViewModelCollectionFactory viewModelCollectionFactory,
			IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
			INavigationService navigationService,
			IMobileRelayCommandFactory mobileRelayCommandFactory,
			IAnalyticService analyticService,
			IFactory<IPriceAlertsTabViewModelToolbarItemsProvider> priceAlertsTabViewModelToolbarItemsProviderFactory,
			IPriceAlertService priceAlertService,
			IFactory<ICurrentAccountIsSharedWithMeValueSource> currentAccountIsSharedWithMeValueSourceFactory)
		{
			_createNewAlertViewModelParametersFactory = createNewAlertViewModelParametersFactory;
			_dialogService = dialogService;
			_priceAlertViewModelFactory = priceAlertViewModelFactory;
			_navigationService = navigationService;
			_analyticService = analyticService;
			_priceAlertService = priceAlertService;

			_currentAccountIsSharedWithMeValueSource = currentAccountIsSharedWithMeValueSourceFactory.Create();
			LoadingStatusViewModel = loadingStatusViewModelFactory.Create(alertsRepository);
			FilteredPriceAlertSubscriptions = filteredRepositoryItemsCollectionFactory.Create(
				alertsRepository.Notifications, itemsFilter);

			_priceAlertViewModels = viewModelCollectionFactory.Create(FilteredPriceAlertSubscriptions,
				CreatePriceAlertViewModel);

			// The comparer is called with its arguments swapped, so the order is descending: an
			// alert with a later UtcLastUpdateTime sorts ahead of an older one.
			var comparer = new ItemsRelayComparer<IPriceAlertViewModel>((firstDeal, secondDeal) =>
				secondDeal.PriceAlert.UtcLastUpdateTime.CompareTo(firstDeal.PriceAlert.UtcLastUpdateTime));
			var sortedPriceAlertViewModels = viewModelCollectionFactory.CreateSorted(_priceAlertViewModels, comparer);
			Items = sortedPriceAlertViewModels.AsUIThreadCollection();

			// Counts the unsorted rows, which hold the same items as the sorted view.
			_isListEmpty = this.CreateCalculatedField("IsListEmpty", () => _priceAlertViewModels.Count == 0);

			_priceAlertViewModels.Changed += OnItemsChanged;

			_currentAccountIsSharedWithMeValueSource.Invalidated += OnSharedWithMeChanged;

			CancelAllCommand = mobileRelayCommandFactory.Create(CancelAll);

			// The visibility callback hides the button only when the shared flag is known and
			// true: null gives visible, false gives visible, true gives hidden.
			ActionCommand = new ActionButtonCommand(mobileRelayCommandFactory.Create(SetAlert),
				ActionButtonType.SetPriceAlert,
				() => MobileStrings.CreatePriceAlert,
				() =>
				{
					var isShared = _currentAccountIsSharedWithMeValueSource.Value;
					return !(isShared.HasValue && isShared.GetValueOrDefault());
				});

			// Shown only for two or more alerts; with one, its own row's cancel command removes
			// it.
			_isCancelAllVisible = this.CreateCalculatedField("IsCancelAllVisible", () => _priceAlertViewModels.Count > 1);

			// Seeded with the current count; OnCountChanged is the callback that forwards changes
			// to CountChanged.
			_count = this.CreateMutable(_priceAlertViewModels.Count, OnCountChanged);

			_toolbarItemsProvider = priceAlertsTabViewModelToolbarItemsProviderFactory.Create();
		}

		public string AnalyticScreenId => "PriceAlerts";

		public ILoadingStatusViewModel LoadingStatusViewModel { get; }
		public UIThreadCollection<IPriceAlertViewModel> Items { get; }
		public bool IsCancelAllVisible => _isCancelAllVisible.Value;
		public IMobileCommand CancelAllCommand { get; }
		public string Title => MobileStrings.PriceAlerts;
		public IActionButtonCommand ActionCommand { get; }

		public IReadOnlyCollection<IToolbarItemViewModel> ToolbarItems =>
			_toolbarItemsProvider.TabToolbarItemViewModelCollection;

		public event Action CountChanged;

		public bool IsListEmpty => _isListEmpty.Value;

		public int Count
		{
			get => _count.Get();
			private set => _count.Set(value);
		}

		/// <summary>
		/// A change in the shared flag makes the action button recheck its visibility callback.
		/// </summary>
		private void OnSharedWithMeChanged() => ActionCommand.RaiseIsVisibleChanged();

		/// <summary>
		/// async void so it can serve as a plain relay command while awaiting the dialog.
		/// </summary>
		private async void CancelAll()
		{
			var confirmed = await _dialogService.ShowConfirmationAsync(MobileStrings.PriceAlerts_CancelAllConfirmationTitle,
				MobileStrings.PriceAlerts_CancelAllConfirmationText,
				MobileStrings.Yes, MobileStrings.No, PublicCancellationToken.None);
			// Anything other than a successful dialog result of true, including No, leaves every
			// alert in place.
			if (!confirmed.SucceededWith(true))
			{
				return;
			}

			// Copied to an array so the loop walks a fixed set even if removals change the
			// collection.
			var priceAlertViewModels = _priceAlertViewModels.ToArray();
			foreach (var priceAlert in priceAlertViewModels)
			{
				// Each removal is started without awaiting, so the "closeAll" event is tracked
				// once after all removals have been started.
				_priceAlertService.RemovePriceAlertAsync(priceAlert.PriceAlert, PublicCancellationToken.None);
			}

			_analyticService.Track(new PriceAlertRemovedAnalyticEvent("closeAll"));
		}

		/// <summary>
		/// Setting Count here is what lets the tab's badge follow additions and removals.
		/// </summary>
		private void OnItemsChanged()
		{
			_isCancelAllVisible.Refresh();
			_isListEmpty.Refresh();
			Count = _priceAlertViewModels.Count;
		}

		private void OnCountChanged() => CountChanged.Raise();

		private IPriceAlertViewModel CreatePriceAlertViewModel(IPriceAlert priceAlert) =>
			_priceAlertViewModelFactory.Create(priceAlert);

		/// <summary>
		/// The navigation service receives the parameters from the factory together with the
		/// CreateNewAlertViewModel type.
		/// </summary>
		private void SetAlert()
		{
			var parameters = _createNewAlertViewModelParametersFactory.Create();
			_navigationService.Push(typeof(CreateNewAlertViewModel), parameters);
		}

		/// <summary>
		/// Virtual so derived lists can release their own resources; handlers are removed before
		/// the objects they watch are disposed.
		/// </summary>
		public virtual void Dispose()
		{
			_priceAlertViewModels.Changed -= OnItemsChanged;
			_currentAccountIsSharedWithMeValueSource.Invalidated -= OnSharedWithMeChanged;
			_currentAccountIsSharedWithMeValueSource.Dispose();
			_count.Dispose();
			CancelAllCommand.Dispose();
			ActionCommand.Dispose();
			Items.Dispose();
			LoadingStatusViewModel.Dispose();
			FilteredPriceAlertSubscriptions.Dispose();
			_toolbarItemsProvider.Dispose();
		}
	}
}
