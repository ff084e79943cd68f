/*
 * Keeps a default time frame per symbol name; the getter's nullable result lets callers detect a
 * missing value.
 */
using Mobile.Domain.TrendBars;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists
{
    public interface IAutochartistPersistenceService
    {
        TimeFrame? GetDefaultTimeFrameFor(string symbolName);
        void SetDefaultTimeFrame(string symbolName, TimeFrame value);
    }
}
