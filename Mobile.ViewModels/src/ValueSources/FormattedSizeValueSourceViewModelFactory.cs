/*
 * Creates size-text sources for a symbol and size, wrapped for thread-safe binding. It holds the
 * four services each FormattedSizeValueSource needs and passes them on unchanged with every call.
 * It keeps no per-call state, so the one instance per scope declared by its Export attribute
 * serves all callers.
 */
using Core.Container.Attributes;
using Mobile.Domain.Account;
using Mobile.Domain.Localization;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Services.AssetClass;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.ValueSources
{
    [Export(InstanceKind.SharedForAllUsagesPerScope, typeof(IFormattedSizeValueSourceViewModelFactory))]
    public class FormattedSizeValueSourceViewModelFactory : IFormattedSizeValueSourceViewModelFactory
    {
        private readonly IAssetClassSettingsService _assetClassSettingsService;
        private readonly ICurrentCultureService _currentCultureService;
        private readonly ISizeFormatter _sizeFormatter;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

        public FormattedSizeValueSourceViewModelFactory(IAssetClassSettingsService assetClassSettingsService,
            ITradingAccountInfoRepository tradingAccountInfoRepository, ISizeFormatter sizeFormatter,
            ICurrentCultureService currentCultureService)
        {
            _assetClassSettingsService = assetClassSettingsService;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _sizeFormatter = sizeFormatter;
            _currentCultureService = currentCultureService;
        }

        /// <summary>
        /// Each call builds a new FormattedSizeValueSource, which subscribes to three events in its
        /// constructor, and returns it wrapped by ToThreadSafeViewModel.
        /// </summary>
        public IThreadSafeValueSourceViewModel<string> Create(
            ISymbol symbol,
            Size size)
        {
            return new FormattedSizeValueSource(symbol, size, _assetClassSettingsService, _tradingAccountInfoRepository,
                _sizeFormatter, _currentCultureService).ToThreadSafeViewModel();
        }
    }
}
