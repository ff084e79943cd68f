/*
 * Base for pages made of tabs. It keeps the ordered tab view models, a UI-thread wrapper of them
 * for binding, and the selected tab, and its tab-changing methods assert the main thread.
 * Subclasses change tabs through AddTabs, RemoveTabs and SetUpTabs, and after each add the page
 * re-applies a pending desired tab kind or falls back to the first tab. A kind with no matching
 * tab yet is remembered until such a tab arrives.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Core.Container;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Performance;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Async;
using Mobile.Domain.Localization;
using Mobile.ViewModels.FluidOnBoardingRibbon;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Base.Tabs
{
	public abstract class TabbedPageViewModel<TInitParameter, TTabKind> :
		PageViewModel<TInitParameter>,
		ITabbedPageViewModel, ICurrentCultureChangedListener
		where TInitParameter : TabbedViewModelInitParameters<TTabKind>, new()
		where TTabKind : struct
	{
		private readonly ICurrentCultureService _currentCultureService;
		private readonly ILogger _logger;
		private readonly IScreenAnalyticService _screenAnalyticService;

		private readonly IMobileThreadSafeField<ITabViewModel> _selectedTabViewModelField;
		private readonly ObservableCollection<ITabViewModel> _tabViewModels;

		/// <summary>
		/// The pending tab kind request. It is set by SetSelectedTab(TTabKind) and cleared only
		/// once a tab is actually selected by type, so later tab additions retry it.
		/// </summary>
		private TTabKind? _desiredTabKind;
		/// <summary>
		/// Only tabs that implement ITabViewModelWithActiveState are kept here, so switching
		/// between plain tabs sends no activation calls.
		/// </summary>
		private ITabViewModelWithActiveState _lastActivatedViewModel;
		private IUIThreadCollection<ITabViewModel> _tabViewModelCollection;

		protected abstract Dictionary<TTabKind, Type> TabKindToViewModelTypeDictionary { get; }

		protected TabbedPageViewModel(
			IMainThreadDispatcher mainThreadDispatcher,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory,
			IFactory<IFluidOnBoardingRibbonViewModel> fluidOnBoardingRibbonViewModelFactory,
			IScreenAnalyticService screenAnalyticService,
			ICurrentCultureService currentCultureService,
			IValidationAdapterFactory validationAdapterFactory)
			: base(mainThreadDispatcher, privateCancellationTokenFactory, validationAdapterFactory)
		{
			_logger = LoggerFactory.GetClassLogger(GetType()
				.Name);


			_screenAnalyticService = screenAnalyticService;
			_currentCultureService = currentCultureService;

			FluidOnBoardingRibbonViewModel = fluidOnBoardingRibbonViewModelFactory.Create();

			// The order inside the callback matters: the subclass hook runs first, then the action
			// button notification, then activation and analytics. The public event comes last,
			// after the new tab is already active.
			_selectedTabViewModelField = MobileThreadSafeFields.CreateMutable<ITabViewModel>(
				this,
				() =>
				{
					_logger.Info("_selectedTabViewModelField refreshed");
					OnSelectedTabViewModelChanged();
					RaisePropertyChanged(nameof(ActionButtonCommand));
					Activate(SelectedTabViewModel);
					SelectedTabViewModelChanged.Raise();
				});

			_tabViewModels = new ObservableCollection<ITabViewModel>();
			_currentCultureService.CurrentCultureChangedEvent.AddListener(this, true);
		}

		/// <summary>
		/// Raises a Title change on every tab so bindings re-read titles after the culture changes.
		/// </summary>
		public virtual void OnCurrentCultureChanged()
		{
			foreach (ITabViewModel tabViewModel in _tabViewModels)
			{
				tabViewModel.RaisePropertyChanged(nameof(ITabViewModel.Title));
			}
		}

		public IFluidOnBoardingRibbonViewModel FluidOnBoardingRibbonViewModel { get; }

		public IUIThreadCollection<ITabViewModel> TabViewModelCollection
		{
			get => _tabViewModelCollection;
			private set => SetProperty(ref _tabViewModelCollection, value);
		}


		public ITabViewModel SelectedTabViewModel
		{
			get => _selectedTabViewModelField.Get();
			set => _selectedTabViewModelField.Set(
				value,
				nameof(SelectedTabViewModel));
		}

		public event Action SelectedTabViewModelChanged;

		public virtual bool ShowTabBar => true;

		public override string AnalyticScreenId => SelectedTabViewModel?.AnalyticScreenId;

		/// <summary>
		/// This is null when no tab is selected or the selected tab is not an IActionButtonOwner.
		/// It is re-announced from the selection callback.
		/// </summary>
		public Controls.ActionButton.IActionButtonCommand ActionButtonCommand =>
			(SelectedTabViewModel as Controls.ActionButton.IActionButtonOwner)?.ActionButtonCommand;

		public void SetSelectedTab(Type tabViewModelType)
		{
			ThreadAssert.IsMain();

			// Matching uses IsInstanceOfType, so a base class or interface picks the first tab in
			// collection order that implements it.
			ITabViewModel viewModel = _tabViewModels.FirstOrDefault(tabViewModelType.IsInstanceOfType);
			if (viewModel == null)
			{
				throw new InvalidOperationException($"Can not find view model for {tabViewModelType}");
			}

			SelectedTabViewModel = viewModel;

			// Clearing the pending kind after an explicit choice stops later AddTabs or SetUpTabs
			// calls from overriding it with an older requested kind.
			_desiredTabKind = null;
		}

		/// <summary>
		/// newValue is null when the last tab is removed. In that case the previous tab is still
		/// deactivated, but no screen is tracked.
		/// </summary>
		private void Activate(IAnalyticIdProvider newValue)
		{
			_lastActivatedViewModel?.OnDeactivated();
			_lastActivatedViewModel = newValue as ITabViewModelWithActiveState;
			_lastActivatedViewModel?.OnActivated();

			if (newValue != null)
			{
				_screenAnalyticService.TrackScreen(newValue.AnalyticScreenId);
			}
		}

		protected void SetSelectedTab(TTabKind tabKind)
		{
			_desiredTabKind = tabKind;

			Type tabViewModelType;
			// All three conditions must hold: the subclass dictionary exists, it maps the kind,
			// and a tab of that type is already present. Otherwise the kind stays pending.
			if (TabKindToViewModelTypeDictionary != null &&
				TabKindToViewModelTypeDictionary.TryGetValue(tabKind, out tabViewModelType) &&
				_tabViewModels.Any(model => tabViewModelType.IsInstanceOfType(model)))
			{
				SetSelectedTab(tabViewModelType);

				return;
			}

			_logger.Info(
				$"DesiredTabKind {_desiredTabKind} will be applied on suitable tab received.");
		}

		protected virtual void OnSelectedTabViewModelChanged()
		{
		}

		protected override async Task InitializeAsync(
			TInitParameter parameters,
			IPublicCancellationToken cancellationToken)
		{
			ThreadAssert.IsMain();

			await base.InitializeAsync(parameters, cancellationToken);

			// An unset DesiredTabKind holds default(TTabKind), which is requested like any other
			// kind.
			SetSelectedTab(parameters.DesiredTabKind);
		}

		protected void AddTabs(params ITabViewModel[] tabs)
		{
			ThreadAssert.IsMain();


			using (SystemTrace.Measure())
			{
				// Except drops tabs already present and repeats within the arguments, so adding A
				// twice or adding an existing tab has no effect.
				ITabViewModel[] addedTabs = tabs.Except(_tabViewModels).ToArray();
				_tabViewModels.AddRange(addedTabs);

				// The UI-thread wrapper is created on the first tab change and then kept; later
				// changes flow through the same underlying collection.
				TabViewModelCollection ??= _tabViewModels.AsUIThreadCollection();

				AddChildrenForValidation(addedTabs.OfType<IViewModelWithValidation>());

				SetInitialSelectedTabViewModel();
			}
		}

		/// <summary>
		/// Makes the collection match tabs exactly: tabs not listed are removed first, then the
		/// rest are reordered or inserted. Example: with current [A, B, C] and tabs [C, A], B is
		/// removed to give [A, C]. C then moves to index 0 to give [C, A], and no tab counts as
		/// added.
		/// </summary>
		protected void SetUpTabs(params ITabViewModel[] tabs)
		{
			ThreadAssert.IsMain();

			using (SystemTrace.Measure())
			{
				ITabViewModel[] removedTabs = _tabViewModels.Where(model => !tabs.Contains(model))
					.ToArray();
				RemoveTabs(removedTabs);

				ITabViewModel[] addedTabs = InsertTabsIfNeeded(tabs);
				TabViewModelCollection ??= _tabViewModels.AsUIThreadCollection();
				AddChildrenForValidation(addedTabs.OfType<IViewModelWithValidation>());

				SetInitialSelectedTabViewModel();
			}
		}

		/// <summary>
		/// Lines the collection up with the order of tabs. A slot that already holds the wanted tab
		/// is kept; otherwise the tab is moved there if already present, or else inserted there.
		/// Example: current [A, C], target [A, B, C]:
		/// i=1 holds C, so B is inserted, giving [A, B, C]. Returns only the tabs that were new,
		/// worked out before inserting.
		/// </summary>
		private ITabViewModel[] InsertTabsIfNeeded(ITabViewModel[] tabs)
		{
			ITabViewModel[] addedTabs = tabs.Except(_tabViewModels).ToArray();

			for (var i = 0; i < tabs.Length; i++)
			{
				ITabViewModel tab = tabs[i];
				if (_tabViewModels.Count > i && tab == _tabViewModels[i])
				{
					continue;
				}

				int existingIndex = _tabViewModels.IndexOf(tab);
				if (existingIndex >= 0)
				{
					_tabViewModels.Move(existingIndex, i);
				}
				else
				{
					_tabViewModels.Insert(i, tab);
				}
			}

			return addedTabs;
		}

		protected void RemoveTabs(params ITabViewModel[] tabs)
		{
			ThreadAssert.IsMain();

			using (SystemTrace.Measure())
			{
				// Tabs not in the collection are ignored, so removing an unknown or already
				// removed tab does nothing.
				ITabViewModel[] removedTabs = tabs.Where(model => _tabViewModels.Contains(model))
					.ToArray();

				_tabViewModels.RemoveRange(removedTabs);

				RemoveChildrenFromValidation(removedTabs.OfType<IViewModelWithValidation>());

				DeselectRemovedTabViewModelIfNeeded(removedTabs);
			}
		}

		/// <summary>
		/// A pending kind takes priority and is retried even when it still cannot be applied, which
		/// leaves the selection as it is. Otherwise the first tab is selected only when the current
		/// selection is null or no longer present.
		/// </summary>
		private void SetInitialSelectedTabViewModel()
		{
			if (_desiredTabKind != null)
			{
				SetSelectedTab(_desiredTabKind.Value);
				return;
			}

			if (_tabViewModels.Any() && !_tabViewModels.Contains(SelectedTabViewModel))
			{
				SetSelectedTab(_tabViewModels.First()
					.GetType());
			}
		}

		/// <summary>
		/// Falls back to the last remaining tab, or to null once the collection is empty. Example:
		/// removing the selected B from [A, B, C] leaves [A, C] and selects C.
		/// </summary>
		private void DeselectRemovedTabViewModelIfNeeded(
			IEnumerable<ITabViewModel> tabViewModelsToRemove)
		{
			if (tabViewModelsToRemove.Contains(SelectedTabViewModel))
			{
				SelectedTabViewModel = _tabViewModels.LastOrDefault();
			}
		}

		public override void Dispose()
		{
			_logger.Info(
				$"Dispose TabbedPageViewModel. HashCode: {GetHashCode()}");
			_currentCultureService.CurrentCultureChangedEvent.RemoveListener(this);

			TabViewModelCollection?.Dispose();

			FluidOnBoardingRibbonViewModel.Dispose();
			_selectedTabViewModelField.Dispose();

			base.Dispose();
		}
	}

	/// <summary>
	/// Carries the tab kind to open when the page initializes.
	/// </summary>
	public class TabbedViewModelInitParameters<TTabTypes>
	{
		public TTabTypes DesiredTabKind { get; set; }
	}

	/// <summary>
	/// A shortcut for pages that need no init parameters beyond the desired tab kind.
	/// </summary>
	public abstract class TabbedPageViewModel<TTabKind> :
		TabbedPageViewModel<TabbedViewModelInitParameters<TTabKind>, TTabKind>
		where TTabKind : struct
	{
		protected TabbedPageViewModel(
			IMainThreadDispatcher mainThreadDispatcher,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory,
			IFactory<IFluidOnBoardingRibbonViewModel> fluidOnBoardingRibbonViewModelFactory,
			IScreenAnalyticService screenAnalyticService,
			ICurrentCultureService currentCultureService,
			IValidationAdapterFactory validationAdapterFactory)
			: base(
				mainThreadDispatcher,
				privateCancellationTokenFactory,
				fluidOnBoardingRibbonViewModelFactory,
				screenAnalyticService,
				currentCultureService,
				validationAdapterFactory)
		{
		}
	}
}
