/*
 * Runs one algorithmic indicator on one symbol and chart period, driven by dispatcher messages.
 * The constructor only stores its inputs and subscribes two handlers. The whole runtime is built
 * when InitializeSmallIndicatorMessage arrives: the symbol, frame source and market-data objects
 * share one MessageHandlingStrategy over the dispatcher, and they are bundled into an AlgoContext
 * for the root indicator. CalculateIndicatorMessage then asks the root indicator to recalculate.
 * Dispose tears down what Initialize built.
 */
using Core.Tools.Application.Instrumentation.Log;
using Mobile.AlgoModel.Dispatchers;
using Mobile.AlgoModel.FrameSource;
using Mobile.AlgoModel.Indicator;
using Mobile.AlgoModel.MarketApi;
using Mobile.AlgoModel.Messages.Initialization;
using Mobile.AlgoModel.Metadata;
using Mobile.Domain.ChartFrames;
using System;
using System.Collections.Generic;

namespace Mobile.AlgoModel.SymbolsApi.Small
{
    /// <summary>
    /// Se encargar de controlar y de inicializar la ejecución Algorítmica
    /// </summary>
    public class SmallIndicatorController : IDisposable
    {
        #region Internal Types

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(SmallIndicatorController));

        #endregion

        #region Fields

        private readonly IAlgoActivator _algoActivator;
        private readonly ChartFramePeriod _chartFramePeriod;
        private readonly IMessageDispatcher _messageDispatcher;
        private readonly IIndicatorMetadata _metadata;
        /// <summary>
        /// Raw parameter values keyed by name. Initialize converts them against the indicator
        /// metadata before creating the root indicator.
        /// </summary>
        private readonly IDictionary<string, object> _parameterValues;
        private readonly string _symbolName;

        private AlgoContext _algoContext;
        private ISmallIndicatorWrapper _rootIndicator;
        private SmallFrameSource _smallFrameSource;
        private ISmallIndicatorWrapperProvider _smallIndicatorWrapperProvider;
        private ISmallMarketDataProvider _smallMarketDataProvider;

        private ISmallSymbolsProvider _smallSymbolsProvider;

        #endregion

        #region Constructor

        public SmallIndicatorController(
            IIndicatorMetadata metadata, string symbolName, ChartFramePeriod chartFramePeriodValue,
            IDictionary<string, object> parameterValues, IMessageDispatcher messageDispatcher,
            IAlgoActivator algoActivator)
        {
            _metadata = metadata;
            _symbolName = symbolName;
            _chartFramePeriod = chartFramePeriodValue;
            _parameterValues = parameterValues;
            _messageDispatcher = messageDispatcher;
            _algoActivator = algoActivator;

            // Nothing else is built until the initialize message arrives. Every field set by
            // Initialize is null before then.
            _messageDispatcher.Subscribe<InitializeSmallIndicatorMessage>(Initialize);
            _messageDispatcher.Subscribe<CalculateIndicatorMessage>(CalculateIndicator);
        }

        #endregion

        #region Handlers de Mensajes

        /// <summary>
        /// The order matters. The symbols provider and market data provider must exist before the
        /// parameters are converted, because the conversion needs BaseChartSource. The context must
        /// exist before the root indicator is created, because the root receives it.
        /// </summary>
        private void Initialize(InitializeSmallIndicatorMessage c)
        {
            _logger.Info(nameof(Initialize));
            var messageDispatcherStrategy = _messageDispatcher;
            var messageHandlingStrategy = new MessageHandlingStrategy(messageDispatcherStrategy);
            // The provider's constructor registers this symbol right away, requests its info and
            // tries to subscribe it.
            _smallSymbolsProvider = new SmallSymbolsProvider(
                _symbolName, new SmallSymbolControllerFactory(messageHandlingStrategy), new SmallSymbolFactory());

            _smallFrameSource = new SmallFrameSource(messageHandlingStrategy);
            _smallMarketDataProvider = new SmallMarketDataProvider(
                _symbolName, _chartFramePeriod, new SmallChartSourceControllerFactory(messageHandlingStrategy,
                    _smallFrameSource));

            // Parameter conversion receives the base chart source, so it can use it as an input.
            var parameters = ParametersConverter.ConvertParameters(
                _metadata, _parameterValues, _smallMarketDataProvider.BaseChartSource);

            _smallIndicatorWrapperProvider = new SmallIndicatorWrapperProvider(_algoActivator);
            _algoContext = new AlgoContext(
                _smallMarketDataProvider, _smallIndicatorWrapperProvider, new SymbolsObserver(messageDispatcherStrategy),
                _smallSymbolsProvider);

            // CreateRoot may return null. Initialize and Calculate are then skipped through the
            // null-conditional calls.
            _rootIndicator = _smallIndicatorWrapperProvider.CreateRoot(
                _smallMarketDataProvider.BaseChartSource, _metadata.Type, parameters, _algoContext);
            _rootIndicator?.Initialize();
        }

        #endregion

        #region Disposable

        /// <summary>
        /// Every part is disposed through a null-conditional call, so disposing before Initialize
        /// does nothing to parts that were never built. Clearing the root indicator afterwards
        /// makes later calculate messages do nothing.
        /// </summary>
        public void Dispose()
        {
            _logger.Info(nameof(Dispose));
            // The frame source raises a frame before anything is disposed, while the root
            // indicator and providers are still alive.
            _smallFrameSource?.RaiseFrame();
            _rootIndicator?.Dispose();
            _smallSymbolsProvider?.Dispose();
            _smallFrameSource?.Dispose();
            _smallMarketDataProvider?.Dispose();
            _smallIndicatorWrapperProvider?.Dispose();

            _algoContext = null;
            _rootIndicator = null;
        }

        #endregion

        /// <summary>
        /// Does nothing if the indicator was never initialized, has been disposed, or CreateRoot
        /// returned null.
        /// </summary>
        private void CalculateIndicator(CalculateIndicatorMessage c) =>
            _rootIndicator?.Calculate();
    }
}
