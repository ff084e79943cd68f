/*
 * Declares a settable flag for whether the symbol overview needs warmup.
 */
namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview
{
    public interface ISymbolOverviewIsWarmupNeededObserver
    {
        bool IsWarmupNeeded { get; set; }
    }
}
