/*
 * Screen view model for choosing which blotter event types are shown. InitializeAsync waits for
 * the filter repository, copies its filter into a mutable filter, creates an updating service for
 * that filter, and builds the check-box groups bound to it. Filter updates from the repository are
 * merged back into the mutable filter, and a culture change rebuilds the groups. Back navigation
 * waits until every edit has been applied, refreshes the blotter items and then closes the screen.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Blotter;
using Mobile.Domain.Blotter.Filter;
using Mobile.Domain.Extensions;
using Mobile.Domain.Localization;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.CheckBoxTree;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Validation;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;

namespace Mobile.ViewModels.Apps.Blotter.Filter
{
	[Export(typeof(FilterEventsViewModel), InstanceKind.Transient)]
	public class FilterEventsViewModel : PageViewModel<EmptyViewModelParameter>,
		IAllPlatformsCustomBackPressedHandlerViewModel, ICurrentCultureChangedListener
	{
		/// <summary>
		/// Passed to the updating service as its throttling interval.
		/// </summary>
		public static readonly TimeSpan FilterUpdateInterval = TimeSpan.FromMilliseconds(100);

		private readonly IBlotterFilterUpdatingServiceFactory _blotterFilterUpdatingServiceFactory;
		private readonly IBlotterItemRepository _blotterItemRepository;
		private readonly ICurrentCultureService _currentCultureService;
		private readonly PrivateCancellationToken _disposeToken;
		private readonly IBlotterFilterRepository _filterRepository;
		private readonly IFilterGroupViewModelCollectionFactory _groupViewModelCollectionFactory;

		private readonly ICalculatedField<bool> _isLoading;
		private readonly IMutableFilterFactory _mutableFilterFactory;
		private readonly INavigationService _navigationService;

		/// <summary>
		/// Set on the first back press that has to wait. A second press while that wait is running
		/// closes the screen without waiting.
		/// </summary>
		private bool _backButtonPressed;
		private IBlotterFilterUpdatingService _filterUpdatingService;

		private UIThreadCollection<ICheckBoxTreeViewModel> _groups;
		private bool _isScreenClosed;
		private IReadOnlyCollection<ICheckBoxTreeViewModel> _mainThreadGroups;
		private IMutableFilter _mutableFilter;

		public FilterEventsViewModel(IMainThreadDispatcher mainThreadDispatcher,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory, IBlotterFilterRepository filterRepository,
			IMutableFilterFactory mutableFilterFactory, IFilterGroupViewModelCollectionFactory groupViewModelCollectionFactory,
			IBlotterFilterUpdatingServiceFactory blotterFilterUpdatingServiceFactory,
			IBlotterItemRepository blotterItemRepository, INavigationService navigationService,
			ICurrentCultureService currentCultureService, IValidationAdapterFactory validationAdapterFactory)
			: base(mainThreadDispatcher, privateCancellationTokenFactory, validationAdapterFactory)
		{
			_filterRepository = filterRepository;
			_mutableFilterFactory = mutableFilterFactory;
			_groupViewModelCollectionFactory = groupViewModelCollectionFactory;
			_blotterFilterUpdatingServiceFactory = blotterFilterUpdatingServiceFactory;
			_blotterItemRepository = blotterItemRepository;
			_navigationService = navigationService;
			_currentCultureService = currentCultureService;

			_isLoading = CalculatedFields.CreateCalculatedField(this, nameof(IsLoading), GetIsLoading);
			_filterRepository.IsReadyChanged += _isLoading.Refresh;

			_disposeToken = new PrivateCancellationToken();
			_currentCultureService.CurrentCultureChangedEvent.AddListener(this, true);
			_filterRepository.FilterUpdated += FilterUpdated;
		}

		public UIThreadCollection<ICheckBoxTreeViewModel> Groups
		{
			get => _groups;
			private set
			{
				SetProperty(ref _groups, value);
				_isLoading.Refresh();
			}
		}

		public bool IsLoading => _isLoading.Value;

		public override string Title => MobileStrings.FilterEvents;

		public async void HandleBackPressed()
		{
			// Before initialization there is no updating service, so there is nothing to wait for.
			if (_filterUpdatingService == null || _backButtonPressed)
			{
				CloseScreenOnce();
				return;
			}

			_backButtonPressed = true;
			// Suspends until the updating service reports that all changes are applied. Cancelling
			// the dispose token in Dispose ends this wait.
			await _filterUpdatingService.AllChangesApplied.WaitForValueAsync(true, _disposeToken.PublicToken)
				.HandleCancellation();
			// Refreshes the blotter items after the filter has been applied and before the screen
			// closes.
			_blotterItemRepository.Refresh();

			CloseScreenOnce();
		}

		public override string AnalyticScreenId { get; } = "FilterEvents";

		public void OnCurrentCultureChanged()
		{
			RecreateGroupsIfPossible();
		}

		private void FilterUpdated()
		{
			// Until InitializeAsync creates the mutable filter there is nothing to merge into, and
			// InitializeAsync reads the repository's filter itself.
			if (_filterRepository.Filter != null)
			{
				_mutableFilter?.Merge(_filterRepository.Filter);
			}
		}

		private void CloseScreenOnce()
		{
			// Both the wait in HandleBackPressed and a second back press can reach this, so the
			// screen is closed at most once.
			if (_isScreenClosed) return;
			_isScreenClosed = true;
			_navigationService.TryDisposeAndClose(this);
		}

		private bool GetIsLoading()
		{
			// Loading lasts until the repository is ready and the groups exist. IsReadyChanged and
			// the Groups setter both refresh this value.
			return _filterRepository.IsNotReady() || Groups == null;
		}

		protected override async Task InitializeAsync(EmptyViewModelParameter parameters, IPublicCancellationToken cancellationToken)
		{
			await base.InitializeAsync(parameters, cancellationToken);
			await _filterRepository.ReadyAsync(cancellationToken);

			var filter = _filterRepository.Filter;
			// The groups and the updating service share this one mutable filter instance.
			_mutableFilter = _mutableFilterFactory.ToMutable(filter);
			_filterUpdatingService = _blotterFilterUpdatingServiceFactory.Create(FilterUpdateInterval, _mutableFilter);
			RecreateGroupsIfPossible();
		}

		private void RecreateGroupsIfPossible()
		{
			// A culture change that arrives before initialization has no filter to build groups
			// from, and InitializeAsync builds them later.
			if (_mutableFilter == null) return;
			// Both the UI-thread wrapper and the underlying view models are disposed before they
			// are replaced.
			Groups?.Dispose();
			_mainThreadGroups?.DisposeAll();
			_mainThreadGroups = _groupViewModelCollectionFactory.CreateGroups(_mutableFilter);
			Groups = _mainThreadGroups.AsUIThreadCollection();
		}

		public override void Dispose()
		{
			_filterRepository.IsReadyChanged -= _isLoading.Refresh;
			_currentCultureService.CurrentCultureChangedEvent.RemoveListener(this);
			_filterRepository.FilterUpdated -= FilterUpdated;
			Groups?.Dispose();
			_mainThreadGroups?.DisposeAll();
			_filterUpdatingService?.Dispose();
			// Cancelled last, so a back press still waiting on AllChangesApplied is released after
			// the updating service has been disposed.
			_disposeToken.Cancel();

			base.Dispose();
		}
	}
}
