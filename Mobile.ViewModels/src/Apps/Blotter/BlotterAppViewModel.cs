/*
 * Drives the blotter page. It mirrors the blotter item repository into a UI-thread collection of
 * item view models. It works out whether the list and the "no events found" text are visible from
 * the repository's loading, ready and item state, combined with the error code held by
 * ErrorViewModel. Handlers attached in the constructor refresh those calculated fields when any
 * input changes, and Dispose detaches them before disposing the owned children. The view reports
 * the last row it has shown through LastShownItemIndex, which marks items as shown and can request
 * older history. Retry, and an error clearing while the repository is ready, both refresh the
 * repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using JetBrains.Annotations;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Blotter;
using Mobile.Domain.Blotter.Filter;
using Mobile.Domain.Extensions;
using Mobile.Domain.Parameters;
using Mobile.Domain.Repositories;
using Mobile.Domain.Services.App;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Accounts.Selector;
using Mobile.ViewModels.Apps.Blotter.Analytic.Events;
using Mobile.ViewModels.Apps.Blotter.Filter;
using Mobile.ViewModels.Apps.Blotter.Items;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.Progress;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.Blotter
{
	[Export(InstanceKind.OwnedByContainer, "Blotter", typeof(BlotterAppViewModel))]
	public class BlotterAppViewModel : PageViewModel<BlotterAppViewModelParameters>, IAppViewModel, IPageViewModelWithoutBackStack, IPageViewModelWithoutTradeTabsBelow, IDroidSpecificCustomBackPressedHandlerViewModel
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("BlotterAppViewModel");
		
		private readonly ICalculatedField<bool> _areItemsVisibleField;
		private readonly IBlotterFilterRepository _blotterFilterRepository;
		private readonly IBlotterItemRepository _blotterItemRepository;
		private readonly IBuildConfiguration _buildConfiguration;
		private readonly ICalculatedField<bool> _isNoEventsFoundTextVisibleField;
		/// <summary>
		/// Item view models kept in step with the repository's Items; the factory's Create builds
		/// one per repository item.
		/// </summary>
		private readonly IViewModelCollection<IBlotterItemViewModel> _itemViewModels;
		/// <summary>
		/// Last row index reported by the view; the same field is handed to LoadingMoreViewModel,
		/// so both see each value the view sets.
		/// </summary>
		private readonly IMobileThreadSafeField<int> _lastShownItemIndexMutable;
		private readonly IMultiAppNavigationService _multiAppNavigationService;
		private bool _isRefreshing;

		public BlotterAppViewModel(
			IBuildConfiguration buildConfiguration,
			IMainThreadDispatcher mainThreadDispatcher,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory,
			IBlotterFilterRepository blotterFilterRepository,
			IBlotterItemRepository blotterItemRepository,
			IBlotterItemViewModelFactory viewModelFactory,
			IViewModelCollectionFactory viewModelCollectionFactory,
			IFactory<ILoadingStatusProvider, ILoadingStatusViewModel> loadingStatusViewModelFactory,
			IBrokerConfigurationRepository brokerConfigurationRepository,
			IFactory<IBlotterErrorViewModel> blotterErrorViewModelFactory,
			IMultiAppNavigationService multiAppNavigationService,
			IFactory<IBlotterFilterToolbarItemViewModel> filterToolbarItemViewModelFactory,
			IFactory<IThreadSafeField<int>, IBlotterLoadingMoreViewModel> blotterLoadingMoreViewModelFactory,
			IAnalyticService analyticService,
			ILinkedAccountsSelectorViewModelFactory linkedAccountsSelectorViewModelFactory,
			IValidationAdapterFactory validationAdapterFactory)
			: base(mainThreadDispatcher, privateCancellationTokenFactory, validationAdapterFactory)
		{
			_buildConfiguration = buildConfiguration;
			_blotterFilterRepository = blotterFilterRepository;
			_blotterItemRepository = blotterItemRepository;
			_multiAppNavigationService = multiAppNavigationService;
			_itemViewModels = viewModelCollectionFactory.Create(_blotterItemRepository.Items, viewModelFactory.Create);
			Items = _itemViewModels.AsUIThreadCollection();
			LoadingStatusViewModel = loadingStatusViewModelFactory.Create(_blotterItemRepository);
			HasNewEventsViewModel = _blotterItemRepository.HasUpdates.ToThreadSafeViewModel();
			ErrorViewModel = blotterErrorViewModelFactory.Create();
			ToolbarItems = filterToolbarItemViewModelFactory.Create().AsArray();
			// Applies pending repository updates and clears the refreshing flag; this is the only
			// place IsRefreshing is assigned.
			ShowNewEventsCommand = new MobileRelayCommand(
				() =>
				{
					_blotterItemRepository.RequestUpdates();
					IsRefreshing = false;
				});
			// Enabled only while an error code is present; OnBlotterErrorInvalidated raises
			// CanExecuteChanged so the UI re-queries it.
			RetryCommand = new MobileRelayCommand(Retry, AnyError);

			// Starting at -1 makes RaiseItemsOnShown take zero items (-1 + 1) until the view
			// reports a real row.
			_lastShownItemIndexMutable = MobileThreadSafeFields.CreateMutable(
				this,
				-1,
				OnLastShownItemIndexChanged);

			// The list shows only when there is no error and the repository is not loading;
			// refreshed on loading changes and error invalidation.
			_areItemsVisibleField = CalculatedFields.CreateCalculatedField(
				this,
				nameof(AreItemsVisible),
				() => NoError && !_blotterItemRepository.IsLoading);

			// Shows only with no error, a ready repository and zero items; refreshed on ready
			// changes, item changes and error invalidation.
			_isNoEventsFoundTextVisibleField = CalculatedFields.CreateCalculatedField(
				this,
				nameof(IsNoEventsFoundTextVisible),
				() => NoError && _blotterItemRepository.IsReady && _blotterItemRepository.Items.IsEmpty());

			// These subscriptions are what refresh the calculated fields above; Dispose removes
			// each one.
			_blotterItemRepository.IsReadyChanged += OnBlotterItemRepositoryIsReadyChanged;
			_blotterItemRepository.IsLoadingChanged += OnBlotterItemRepositoryIsLoadingChanged;
			_blotterItemRepository.Items.Changed += OnRepositoryItemsChanged;
			ErrorViewModel.ErrorCodeValueSource.Invalidated += OnBlotterErrorInvalidated;

			LoadingMoreViewModel = blotterLoadingMoreViewModelFactory
				.Create(_lastShownItemIndexMutable);

			LinkedAccountsSelectorViewModel = 
				linkedAccountsSelectorViewModelFactory.Create(AccountSelectorFilterType.AllAccounts);

			// Tracked once per constructed page.
			analyticService.Track(new BlotterOpenedAnalyticEvent());
		}

		public bool IsRefreshing
		{
			get => _isRefreshing;
			// Raises a property change on every assignment, even when the value is unchanged.
			private set
			{
				_isRefreshing = value;
				RaisePropertyChanged();
			}
		}

		private bool NoError => !AnyError();
		public IBlotterLoadingMoreViewModel LoadingMoreViewModel { get; }
		public IBlotterErrorViewModel ErrorViewModel { get; }
		public IThreadSafeValueSourceViewModel<bool> HasNewEventsViewModel { get; }
		public IUIThreadCollection<IBlotterItemViewModel> Items { get; }
		public ILoadingStatusViewModel LoadingStatusViewModel { get; }
		public IMobileCommand ShowNewEventsCommand { get; }
		public int LastShownItemIndex
		{
			get => _lastShownItemIndexMutable.Get();
			// Set by the view's binding; each value goes through the thread-safe field, whose
			// change callback is OnLastShownItemIndexChanged.
			[UsedImplicitly]
			set => _lastShownItemIndexMutable.Set(value);
		}
		public MobileRelayCommand RetryCommand { get; }
		public bool AreItemsVisible => _areItemsVisibleField.Value;
		public bool IsNoEventsFoundTextVisible => _isNoEventsFoundTextVisibleField.Value;
		public ILinkedAccountsSelectorViewModel LinkedAccountsSelectorViewModel { get; }
		public override string Title => string.Empty;

		public void HandleBackPressed()
		{
			// Back press on this page switches to the Trade app, with no parameter and no
			// cancellation.
			_multiAppNavigationService.NavigateTo(AppKind.Trade, null, PublicCancellationToken.None);
		}

		public override string AnalyticScreenId => "BlotterApp";

		public IReadOnlyCollection<IToolbarItemViewModel> ToolbarItems { get; }

		/// <summary>
		/// When the repository was never ready, filters are refreshed first, so the item refresh
		/// that follows runs after that filter refresh has been requested.
		/// </summary>
		private void Retry()
		{
			if (_blotterItemRepository.IsNotReady())
			{
				_blotterFilterRepository.Refresh();
			}
			_blotterItemRepository.Refresh();
		}

		/// <summary>
		/// An error counts as present whenever the error code has a value; the message text is not
		/// consulted.
		/// </summary>
		private bool AnyError()
		{
			return ErrorViewModel.ErrorCodeValueSource.Value.HasValue;
		}

		/// <summary>
		/// Updates the command state and both visibility flags before the reload check, so the UI
		/// reflects the new error state at once.
		/// </summary>
		private void OnBlotterErrorInvalidated()
		{
			LogErrorState();
			RetryCommand.RaiseCanExecuteChanged();
			_areItemsVisibleField.Refresh();
			_isNoEventsFoundTextVisibleField.Refresh();

			// Clearing the error while the repository is ready triggers a fresh item load. A new
			// error does not.
			if (NoError && _blotterItemRepository.IsReady)
			{
				_blotterItemRepository.Refresh();
			}
		}

		private void LogErrorState()
		{
			// Null codes and messages are logged as the literal text "null".
			var currentValue = ErrorViewModel.ErrorCodeValueSource.Value.HasValue ?
				ErrorViewModel.ErrorCodeValueSource.Value.ToString() :
				"null";
			var errorMessage = ErrorViewModel.ErrorMessage ?? "null";

			_logger.Info($"Current blotter error is {currentValue}." +
					$"NoError returns {NoError}." +
					$"ErrorViewModel.ErrorMessage is {errorMessage}.");

			_logger.Info($"_blotterItemRepository: IsLoading returns {_blotterItemRepository.IsLoading}," +
						$"IsReady returns {_blotterItemRepository.IsReady}." +
						$"Items.IsEmpty() returns {_blotterItemRepository.Items.IsEmpty()}." +
						$"Items.Count is {_blotterItemRepository.Items.Count}.");

			_logger.Info($"LoadingStatusViewModel.IsLoading returns {LoadingStatusViewModel.IsLoading}.");
		}

		private void OnRepositoryItemsChanged()
		{
			_isNoEventsFoundTextVisibleField.Refresh();
		}

		private void OnBlotterItemRepositoryIsReadyChanged()
		{
			_isNoEventsFoundTextVisibleField.Refresh();
		}

		private void OnBlotterItemRepositoryIsLoadingChanged()
		{
			_areItemsVisibleField.Refresh();
		}

		private void OnLastShownItemIndexChanged(int lastShownItemIndex)
		{
			// Loading more is checked before items are marked shown.
			StartLoadingMoreItemsIfNeeded(lastShownItemIndex);
			RaiseItemsOnShown(lastShownItemIndex);
		}

		/// <summary>
		/// Calls OnShown on every item up to and including the index. For example, index 4 covers
		/// items 0 to 4. Earlier items get OnShown again on each later call.
		/// </summary>
		private void RaiseItemsOnShown(int lastShownItemIndex)
		{
			_itemViewModels
				.Take(lastShownItemIndex + 1)
				.ForEach(
					viewModel =>
					{
						viewModel.OnShown();
					});
		}

		private void StartLoadingMoreItemsIfNeeded(int lastShownItemIndex)
		{
			// With 50 items and a threshold of 10, 50 - 1 - 10 = 39, so any index of 39 or more
			// requests more history. Each qualifying index change issues another request.
			int maxIndexToStartLoadingMore = _buildConfiguration.BlotterItemsLeftCountToLoadMore;
			if (lastShownItemIndex >= _blotterItemRepository.Items.Count - 1 - maxIndexToStartLoadingMore)
			{
				_blotterItemRepository.RequestMoreHistory();
			}
		}

		public override void Dispose()
		{
			// Handlers are detached before children are disposed, so no event reaches a disposed
			// child; base is disposed last.
			_blotterItemRepository.IsReadyChanged -= OnBlotterItemRepositoryIsReadyChanged;
			_blotterItemRepository.IsLoadingChanged -= OnBlotterItemRepositoryIsLoadingChanged;
			_blotterItemRepository.Items.Changed -= OnRepositoryItemsChanged;
			ErrorViewModel.ErrorCodeValueSource.Invalidated -= OnBlotterErrorInvalidated;
			ToolbarItems.DisposeAll();
			_lastShownItemIndexMutable.Dispose();
			HasNewEventsViewModel.Dispose();
			Items.Dispose();
			LoadingStatusViewModel.Dispose();
			((IDisposable)ShowNewEventsCommand).Dispose();
			RetryCommand.Dispose();
			ErrorViewModel.Dispose();
			LoadingMoreViewModel.Dispose();
			LinkedAccountsSelectorViewModel.Dispose();
			base.Dispose();
		}
	}
}
