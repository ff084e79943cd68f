/*
 * Creates indicator wrappers. Each root request gets a new wrapper. Nested wrappers are cached by
 * `SmallIndicatorWrapperKey`, so equal requests share one wrapper, and a new nested wrapper is
 * initialized as soon as it is created. `Dispose` disposes only the cached nested wrappers, after
 * which `GetNested` throws while `CreateRoot` still builds wrappers.
 */
using System;
using System.Collections.Generic;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Exceptions;
using Core.Tools.Extensions;
using Mobile.AlgoModel.MarketApi;
using Mobile.AlgoModel.Metadata;
using Mobile.AlgoModel.SymbolsApi.Small;

namespace Mobile.AlgoModel.Indicator
{
    public class SmallIndicatorWrapperProvider : ISmallIndicatorWrapperProvider
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("SmallIndicatorWrapperProvider");
        private readonly IAlgoActivator _algoActivator;
        /// <summary>
        /// Cache of nested wrappers, keyed by chart source, type and parameter content.
        /// </summary>
        private readonly Dictionary<SmallIndicatorWrapperKey, ISmallIndicatorWrapper> _nestedWrappers;
        private bool _disposed;

        public SmallIndicatorWrapperProvider(IAlgoActivator algoActivator)
        {
            _algoActivator = algoActivator;
            _nestedWrappers = new Dictionary<SmallIndicatorWrapperKey, ISmallIndicatorWrapper>();
        }

        public ISmallIndicatorWrapper CreateRoot(
            ISmallChartSource smallChartSource,
            Type clrIndicatorType,
            Dictionary<string, object> parameterValues,
            AlgoContext algoContext)
        {
            return new SmallIndicatorWrapper(smallChartSource, clrIndicatorType, parameterValues, algoContext, _algoActivator, true);
        }

        public ISmallIndicatorWrapper GetNested(
            ISmallChartSource smallChartSource,
            Type clrIndicatorType,
            Dictionary<string, object> parameterValues,
            AlgoContext algoContext)
        {
            if (_disposed) {
                throw new SkipException("SmallIndicatorWrapperProvider is disposed");
            }

            var key = new SmallIndicatorWrapperKey(smallChartSource, clrIndicatorType, parameterValues);
            if (_nestedWrappers.TryGetValue(key, out var indicatorWrapper)) {
                return indicatorWrapper;
            }

            // The limit is checked before adding, so the cache can reach 51 entries. With 50
            // entries a new key is added; with 51 a new key throws.
            if (_nestedWrappers.Count > 50) {
                throw new OverflowException("Too many nested indicators created.");
            }

            indicatorWrapper = new SmallIndicatorWrapper(smallChartSource, clrIndicatorType, parameterValues, algoContext, _algoActivator, false);
            // The wrapper is cached before `Initialize` runs, so a `GetNested` call with an equal
            // key made during initialization gets this same wrapper back.
            _nestedWrappers.Add(key, indicatorWrapper);
            indicatorWrapper.Initialize();
            return indicatorWrapper;
        }

        public void Dispose()
        {
            // Repeated calls do nothing.
            if (_disposed) {
                return;
            }

            _disposed = true;
            // Root wrappers are never stored here, so they are not disposed by this provider.
            var indicatorWrappers = _nestedWrappers.Values;
            _logger.Info($"BRINOVEL-7776 disposing count: {indicatorWrappers.Count}");
            indicatorWrappers.DisposeAll();
        }
    }
}
