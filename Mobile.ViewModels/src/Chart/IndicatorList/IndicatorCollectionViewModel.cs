using System;
using System.Linq;
using System.Threading.Tasks;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.Extensions;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.Domain.Context;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.FullScreenChart.Alerts;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Controls.ActionButton;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Instrumentation.Collections.Sorting;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Application;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Chart.IndicatorList
{
    public sealed class IndicatorCollectionViewModel : OpenedFromFullScreenChartPageViewModel<EmptyViewModelParameter>, IIndicatorCollectionViewModel
    {
        private readonly IAddIndicatorViewModelFactory _addIndicatorViewModelFactory;
        private readonly IChartFramePeriodContext _chartFramePeriodContext;
        private readonly IChartJsonContext _chartJsonContext;
        private readonly ICreateNewIndicatorGroupViewModel _createNewIndicatorPanelViewModel;
        private readonly IExpandableCollectionAdapter _expandableCollectionAdapter;
        private readonly IFactory<IMainThreadIndicatorService, IMainThreadIndicatorGroup, IIndicatorGroupViewModel> _indicatorGroupViewModelFactory;
        private readonly IIndicatorLimitService _indicatorLimitService;
        private readonly IIndicatorRepositoryItems _indicatorRepositoryItems;
        private readonly ISortedViewModelCollection<IIndicatorCollectionItemViewModel> _indicators;
        private readonly IFactory<IMainThreadIndicatorService, IMainThreadIndicatorSettings, IIndicatorItemViewModel> _indicatorViewModelFactory;
        private readonly ICalculatedField<bool> _isEmptyField;
        private readonly IMobileThreadSafeField<bool> _isMoving;
        private readonly IMainThreadIndicatorService _mainThreadIndicatorService;
        private readonly INavigationService _navigationService;
        private readonly IFactory<IMainThreadIndicatorGroup, IChartJsonContext, IOnChartIndicatorGroupViewModel> _onChartIndicatorGroupViewModelFactory;
        private readonly ISymbolContext _symbolContext;

        public IndicatorCollectionViewModel(
            IMainThreadIndicatorService mainThreadIndicatorService,
            IChartFramePeriodContext chartFramePeriodContext,
            IChartJsonContext chartJsonContext,
            ISymbolContext symbolContext,
            IThreadSafeChartContext threadSafeChartContext,
            IFactory<IMainThreadIndicatorService, IMainThreadIndicatorSettings, IIndicatorItemViewModel> indicatorViewModelFactory,
            IViewModelCollectionFactory viewModelCollectionFactory,
            IExpandableCollectionAdapterFactory expandableCollectionAdapterFactory,
            INavigationService navigationService,
            IMainThreadDispatcher mainThreadDispatcher,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IIndicatorLimitService indicatorLimitService,
            IOpenedFromFullScreenChartScreensService openedFromFullScreenChartScreensService,
            IValidationAdapterFactory validationAdapterFactory,
            IFactory<IMainThreadIndicatorService, IMainThreadIndicatorGroup, IIndicatorGroupViewModel> indicatorGroupViewModelFactory,
            IFactory<IMainThreadIndicatorGroup, IChartJsonContext, IOnChartIndicatorGroupViewModel> onChartIndicatorGroupViewModelFactory,
            IFactory<ICreateNewIndicatorGroupViewModel> createNewIndicatorPanelViewModelFactory,
            IIndicatorRepositoryItemsFactory indicatorRepositoryItemsFactory,
            IAddIndicatorViewModelFactory addIndicatorViewModelFactory,
            IFactory<IThreadSafeChartContext, IChartAlertsPanelViewModel> chartAlertsPanelViewModelFactory) : base(mainThreadDispatcher, privateCancellationTokenFactory, openedFromFullScreenChartScreensService, validationAdapterFactory)
        {
            _chartFramePeriodContext = chartFramePeriodContext;
            _chartJsonContext = chartJsonContext;
            _symbolContext = symbolContext;
            _indicatorViewModelFactory = indicatorViewModelFactory;
            _mainThreadIndicatorService = mainThreadIndicatorService;
            _navigationService = navigationService;
            _indicatorLimitService = indicatorLimitService;
            _indicatorGroupViewModelFactory = indicatorGroupViewModelFactory;
            _onChartIndicatorGroupViewModelFactory = onChartIndicatorGroupViewModelFactory;
            _addIndicatorViewModelFactory = addIndicatorViewModelFactory;

            _indicatorRepositoryItems = indicatorRepositoryItemsFactory.Create(mainThreadIndicatorService.IndicatorGroups);
            _createNewIndicatorPanelViewModel = createNewIndicatorPanelViewModelFactory.Create();

            _indicators = viewModelCollectionFactory.CreateSorted<ISortOrder, IIndicatorCollectionItemViewModel>(
                _indicatorRepositoryItems, CreateViewModel, new ItemsRelayComparer<IIndicatorCollectionItemViewModel>((firstViewModel, secondViewModel) =>
                {
                    var result = firstViewModel.ParentSortOrder.CompareTo(secondViewModel.ParentSortOrder);
                    if (result == 0)
                        result = firstViewModel.SortOrder.CompareTo(secondViewModel.SortOrder);
                    return result;
                }));

            _expandableCollectionAdapter = expandableCollectionAdapterFactory.Create<object>(_indicators);

            Indicators = _expandableCollectionAdapter.AsUIThreadCollection();

            _isEmptyField = CalculatedFields.CreateCalculatedField(this, nameof(IsEmpty), () => !_indicators.Any(i => i is IIndicatorItemViewModel));
            UpdatePanelNames();

            _isMoving = MobileThreadSafeFields.CreateMutable(this, false, OnIsMovingChanged);
            _indicators.Changed += IndicatorsOnChanged;

            FloatingActionButtonCommand = new ActionButtonCommand(new AsyncMobileRelayCommand(AddIndicator), ActionButtonType.AddIndicator, () => MobileStrings.AddIndicator);

            ChartAlertsPanelViewModel = chartAlertsPanelViewModelFactory.Create(threadSafeChartContext);
        }

        public IExpandableCollectionAdapter Indicators { get; }
        public bool IsEmpty => _isEmptyField.Value;

        public bool IsMoving
        {
            get => _isMoving.Get();
            set => _isMoving.Set(value, nameof(IsMoving));
        }

        public override string Title => MobileStrings.Indicators;

        public override string AnalyticScreenId => "IndicatorList";

        public IActionButtonCommand FloatingActionButtonCommand { get; }

        public IChartAlertsPanelViewModel ChartAlertsPanelViewModel { get; }

        public void Move(int dragIndex, int dropIndex)
        {
            switch (_expandableCollectionAdapter[dragIndex])
            {
                case IIndicatorItemViewModel indicatorItemViewModel:
                    MoveIndicator(dragIndex, dropIndex, indicatorItemViewModel);
                    break;
                case IIndicatorGroupViewModel indicatorGroupViewModel:
                    MoveGroup(dragIndex, dropIndex, indicatorGroupViewModel);
                    break;
            }
        }

        private IIndicatorItemViewModel GetIndicator(int index)
        {
            if (index < 0)
                return null;

            if (index >= _expandableCollectionAdapter.Count)
                return null;

            return _expandableCollectionAdapter[index] as IIndicatorItemViewModel;
        }

        private void MoveIndicator(int dragIndex, int dropIndex, IIndicatorItemViewModel indicatorItemViewModel)
        {
            var groupIndex = dragIndex < dropIndex ? dropIndex : dropIndex - 1;

            var groupViewModel = FindGroup(groupIndex);
            var instanceViewModel = GetIndicator(groupIndex);

            switch (groupViewModel)
            {
                case IIndicatorGroupViewModel indicatorGroupViewModel:
                    _mainThreadIndicatorService.MoveToGroup(indicatorItemViewModel.InstanceId, indicatorGroupViewModel.Id, instanceViewModel?.InstanceId);
                    break;
                case ICreateNewIndicatorGroupViewModel _:
                    _mainThreadIndicatorService.MoveToNewGroup(indicatorItemViewModel.InstanceId);
                    break;
                case IOnChartIndicatorGroupViewModel onChartIndicatorGroupViewModel:
                    _mainThreadIndicatorService.MoveToGroup(indicatorItemViewModel.InstanceId, onChartIndicatorGroupViewModel.Id, instanceViewModel?.InstanceId);
                    break;
                case null:
                    break;
                default:
#if DEBUG
                System.Diagnostics.Debugger.Break();
#endif
                    throw new NotImplementedException();
            }

            _indicators.Sort();

            _indicators.Refresh();
        }

        private void MoveGroup(int dragIndex, int dropIndex, IIndicatorGroupViewModel indicatorGroupViewModel)
        {
            if (dropIndex >= _expandableCollectionAdapter.Count - 1)
                return;

            if (dragIndex < dropIndex)
            {
                if (!(_expandableCollectionAdapter[dropIndex + 1] is IIndicatorGroupViewModel || _expandableCollectionAdapter[dropIndex + 1] is ICreateNewIndicatorGroupViewModel))
                    return;
            }
            else if (!(_expandableCollectionAdapter[dropIndex] is IIndicatorGroupViewModel))
                return;

            var groupIndex = dragIndex < dropIndex ? dropIndex : dropIndex - 1;

            var indicatorGroupViewModels = _expandableCollectionAdapter.OfType<IIndicatorGroupViewModel>().ToArray().ToList();

            var indicatorGroupViewModelBefore = FindGroup(groupIndex) as IIndicatorGroupViewModel;

            indicatorGroupViewModels.Remove(indicatorGroupViewModel);

            var currentGroupIndex = indicatorGroupViewModelBefore == null ? 0 : indicatorGroupViewModels.IndexOf(indicatorGroupViewModelBefore) + 1;

            indicatorGroupViewModels.Insert(currentGroupIndex, indicatorGroupViewModel);

            var sortOrder = 2;
            foreach (var g in indicatorGroupViewModels)
            {
                _mainThreadIndicatorService.UpdateGroupSortOrder(g.Id, sortOrder);
                sortOrder++;
            }

            _indicators.Sort();

            _indicators.Refresh();
        }

        private object FindGroup(int index)
        {
            while (index >= 0)
            {
                var obj = _expandableCollectionAdapter[index];
                if (obj is IIndicatorGroupViewModel || obj is ICreateNewIndicatorGroupViewModel  || obj is IOnChartIndicatorGroupViewModel)
                    return _expandableCollectionAdapter[index];

                index--;
            }
            return null;
        }

        private IIndicatorCollectionItemViewModel CreateViewModel(ISortOrder model)
        {
            switch (model)
            {
                case IMainThreadIndicatorSettings mainThreadIndicatorSettings:
                    return _indicatorViewModelFactory.Create(_mainThreadIndicatorService, mainThreadIndicatorSettings);
                case IMainThreadIndicatorGroup mainThreadIndicatorGroup:
                    return mainThreadIndicatorGroup.IsMainGroup ? _onChartIndicatorGroupViewModelFactory.Create(mainThreadIndicatorGroup, _chartJsonContext) : _indicatorGroupViewModelFactory.Create(_mainThreadIndicatorService, mainThreadIndicatorGroup);
                case CreateNewIndicatorPanelItem _:
                    return _createNewIndicatorPanelViewModel;
                default:
                    throw new InvalidOperationException();
            }
        }

        private void IndicatorsOnChanged()
        {
            _isEmptyField.Refresh();
            UpdatePanelNames();
        }

        private async Task AddIndicator()
        {
            await Initialization;

            if (!_indicatorLimitService.CanAddOneMoreIndicator(_mainThreadIndicatorService))
            {
                await _indicatorLimitService.ShowWarning();
                return;
            }

            var viewModel = _addIndicatorViewModelFactory.Create(_mainThreadIndicatorService, _chartFramePeriodContext, _chartJsonContext, _symbolContext);

            await viewModel.InitializeAsync(new AddIndicatorViewModelParameters());

            _navigationService.Push(viewModel);
        }

        private void UpdatePanelNames()
        {
            var index = 1;
            foreach (var indicator in _indicators)
                if (indicator is IIndicatorGroupViewModel iif)
                    iif.Name = $"{MobileStrings.Panel} {index++}";
        }

        private void OnIsMovingChanged()
        {
            _createNewIndicatorPanelViewModel.IsVisible = IsMoving;
        }

        public override void Dispose()
        {
            _indicators.Changed -= IndicatorsOnChanged;

            _indicatorRepositoryItems.Dispose();

            _isMoving.Dispose();

            if (!_indicators.Contains(_createNewIndicatorPanelViewModel))
                _createNewIndicatorPanelViewModel.Dispose();

            FloatingActionButtonCommand.Dispose();
            Indicators.Dispose();

            ChartAlertsPanelViewModel.Dispose();

            base.Dispose();
        }
    }
}
