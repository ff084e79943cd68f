/*
 * Shows one chart card of a workspace: a title built from the chart's symbol name and period, and
 * a chart view model created once the symbol can be resolved. Loading runs as a singular async
 * operation that starts in the constructor and restarts whenever the symbol repository's readiness
 * changes. Each run discards the previous symbol context and chart view model, looks the symbol up
 * by name, and on success builds a new pair. The title refreshes when the symbol name or period
 * changes. Dispose detaches the events and disposes the operation and everything it created.
 */
using System;
using System.Threading.Tasks;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Async;
using Mobile.Domain.Chart;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Promises;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.Context;
using Mobile.Domain.Promises;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.Charts
{
    [Export(InstanceKind.NewInstanceOnEachCall, typeof(IWorkspaceChartCardViewModel))]
    public class WorkspaceChartCardViewModel : ViewModel, IWorkspaceChartCardViewModel
    {
        private readonly IChartJsonCloneService _chartJsonCloneService;
        private readonly IChartJsonContext _chartJsonContext;
        private readonly IChartUploadService _chartUploadService;
        private readonly IMobileThreadSafeField<IWorkspaceChartViewModel> _chartViewModel;
        private readonly ISingularAsyncOperation _singularAsyncOperation;
        private readonly ISymbolContextFactoryWithoutLifetimeScope _symbolContextFactoryWithoutLifetimeScope;
        private readonly ISymbolRepository _symbolRepository;
        private readonly ICalculatedField<string> _title;
        private readonly IFactory<IChartJsonContext, ISymbolContext, IWorkspaceChartViewModel> _workspaceChartViewModelFactory;
        /// <summary>
        /// Created by the load operation and owned by this instance. It is replaced on each
        /// successful load and disposed on reload and on Dispose.
        /// </summary>
        private ISymbolContext? _symbolContext;

        public WorkspaceChartCardViewModel(
            IChartJsonContext chartJsonContext,
            ISymbolContextFactoryWithoutLifetimeScope symbolContextFactoryWithoutLifetimeScope,
            IFactory<IChartJsonContext, ISymbolContext, IWorkspaceChartViewModel> workspaceChartViewModelFactory,
            ISymbolRepository symbolRepository,
            ISingularAsyncOperationFactory singularAsyncOperationFactory,
            IChartJsonCloneService chartJsonCloneService,
            IChartUploadService chartUploadService)
        {
            _chartJsonContext = chartJsonContext;
            _symbolContextFactoryWithoutLifetimeScope = symbolContextFactoryWithoutLifetimeScope;
            _workspaceChartViewModelFactory = workspaceChartViewModelFactory;
            _symbolRepository = symbolRepository;
            _chartJsonCloneService = chartJsonCloneService;
            _chartUploadService = chartUploadService;
            // The title is the symbol name followed by the period's short name in parentheses.
            _title = CalculatedFields.CreateCalculatedField(this, nameof(Title),
                () => $"{_chartJsonContext.SymbolName} ({_chartJsonContext.ChartFramePeriodContext.ChartFramePeriod.ToShortName()})");
            // The chart view model sits behind a thread-safe mutable field. It is set from the
            // asynchronous load and read through the public property.
            _chartViewModel = MobileThreadSafeFields.CreateMutable<IWorkspaceChartViewModel>(this);
            _symbolRepository.IsReadyChanged += RestartAsyncOperation;
            _chartJsonContext.SymbolNameChanged += _title.Refresh;
            _chartJsonContext.ChartFramePeriodContext.UpdatedInMainThread += _title.Refresh;
            _singularAsyncOperation = singularAsyncOperationFactory.Create(nameof(WorkspaceChartCardViewModel), LoadSymbolAndCreateChartViewModel);
            _singularAsyncOperation.Start();
        }

        public string Title => _title.Value;

        public IWorkspaceChartViewModel? ChartViewModel
        {
            get => _chartViewModel.Get();
            private set => _chartViewModel.Set(value);
        }

        private void RestartAsyncOperation()
        {
            _singularAsyncOperation.Start();
        }

        /// <summary>
        /// Does nothing until the symbol repository is ready; the readiness subscription starts the
        /// load again later. The previous context and chart view model are disposed and cleared
        /// before the await. As a result, ChartViewModel is null during the lookup and stays null
        /// if the lookup fails.
        /// </summary>
        private async Task LoadSymbolAndCreateChartViewModel(IPublicCancellationToken publicCancellationToken)
        {
            if (!_symbolRepository.IsReady)
                return;

            _symbolContext?.Dispose();
            ChartViewModel?.Dispose();

            _symbolContext = null;
            ChartViewModel = null;

            GetSymbolModelPromiseResult result = await _symbolRepository.GetSymbolModelByName(_chartJsonContext.SymbolName, publicCancellationToken);
            if (!result.Succeed)
                return;

            // The chart view model is created against the new symbol context, so the two are
            // always replaced together.
            _symbolContext = _symbolContextFactoryWithoutLifetimeScope.CreateForSymbol(result.SymbolModel.NotNull());
            ChartViewModel = _workspaceChartViewModelFactory.Create(_chartJsonContext, _symbolContext);
        }

        /// <summary>
        /// The operation is disposed before the context and chart view model it produces. The
        /// thread-safe field goes last, after the value it holds has been disposed.
        /// </summary>
        public void Dispose()
        {
            _symbolRepository.IsReadyChanged -= RestartAsyncOperation;
            _chartJsonContext.SymbolNameChanged -= _title.Refresh;
            _chartJsonContext.ChartFramePeriodContext.UpdatedInMainThread -= _title.Refresh;
            _singularAsyncOperation.Dispose();
            _symbolContext?.Dispose();
            ChartViewModel?.Dispose();
            _chartViewModel.Dispose();
        }
    }
}
