/*
 * Builds a culture-aware copy-size text source for a symbol and size, and wraps it for thread-safe
 * binding. The formatter and culture service are injected once and handed to every source it
 * creates. Because the factory keeps no per-call state, a single instance shared per scope, as its
 * Export attribute declares, can serve all callers.
 */
using Core.Container.Attributes;
using Mobile.Domain.Copy;
using Mobile.Domain.Localization;
using Mobile.Domain.Sizes;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.ValueSources
{
    [Export(InstanceKind.SharedForAllUsagesPerScope, typeof(ICopyFormattedSizeValueSourceViewModelFactory))]
    public class CopyFormattedSizeValueSourceViewModelFactory : ICopyFormattedSizeValueSourceViewModelFactory
    {
        private readonly ICopySizeFormatter _copySizeFormatter;
        private readonly ICurrentCultureService _currentCultureService;

        public CopyFormattedSizeValueSourceViewModelFactory(
            ICopySizeFormatter copySizeFormatter,
            ICurrentCultureService currentCultureService)
        {
            _copySizeFormatter = copySizeFormatter;
            _currentCultureService = currentCultureService;
        }

        /// <summary>
        /// Each call builds a new CopyFormattedSizeValueSource that subscribes to culture changes
        /// at once. ToThreadSafeViewModel then wraps it before it is returned to the caller.
        /// </summary>
        public IThreadSafeValueSourceViewModel<string> Create(
            ICIdSymbolInfo symbol,
            Size size)
        {
            return new CopyFormattedSizeValueSource(symbol, size, _copySizeFormatter, _currentCultureService)
                .ToThreadSafeViewModel();
        }
    }
}
