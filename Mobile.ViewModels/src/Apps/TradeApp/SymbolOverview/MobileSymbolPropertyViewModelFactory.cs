/*
 * Registered as the container's single ISymbolPropertyViewModelFactory, it builds a new
 * MobileSymbolPropertyViewModel on every call and passes the header and value sources through
 * unchanged.
 */
using Core.Container.Attributes;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview
{
    [Export(InstanceKind.Singleton, typeof(ISymbolPropertyViewModelFactory))]
    public class MobileSymbolPropertyViewModelFactory : ISymbolPropertyViewModelFactory
    {
        public ISymbolPropertyViewModel Create(IValueSourcePerDependency<string?> headerSource, IValueSourcePerDependency<string?> valueSource)
        {
            return new MobileSymbolPropertyViewModel(headerSource, valueSource);
        }
    }
}
