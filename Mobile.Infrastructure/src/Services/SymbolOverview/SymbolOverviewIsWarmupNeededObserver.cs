/*
 * Holds a settable IsWarmupNeeded flag that starts as true; this class never changes the flag
 * itself.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;

namespace Mobile.Infrastructure.Services.SymbolOverview
{
    [Export(typeof(ISymbolOverviewIsWarmupNeededObserver))]
    public class SymbolOverviewIsWarmupNeededObserver : ISymbolOverviewIsWarmupNeededObserver
    {
        public bool IsWarmupNeeded { get; set; } = true;
    }
}
