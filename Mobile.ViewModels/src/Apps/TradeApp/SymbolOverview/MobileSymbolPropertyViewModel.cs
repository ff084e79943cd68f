/*
 * Wraps a header source and a value source, both per-dependency string sources, into thread-safe
 * view-model sources so that a symbol property row can bind to both. Disposing the row disposes
 * both wrapped sources.
 */
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Symbols.Info;
using Mobile.ViewModels.ValueSources;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview
{
    public class MobileSymbolPropertyViewModel : ViewModel, ISymbolPropertyViewModel
    {
        public MobileSymbolPropertyViewModel(IValueSourcePerDependency<string?> headerSource, IValueSourcePerDependency<string?> valueSource)
        {
            Header = headerSource.ToThreadSafeViewModel();
            ValueSource = valueSource.ToThreadSafeViewModel();
        }

        public IValueSourceViewModel<string?> Header { get; }
        public IValueSourceViewModel<string?> ValueSource { get; }

        /// <summary>
        /// Disposes the two wrappers made in the constructor, header first.
        /// </summary>
        public void Dispose()
        {
            Header.Dispose();
            ValueSource.Dispose();
        }
    }
}
