/*
 * Persists one TimeFrame: the memento carries the value, and the map reads and writes it through
 * MapIntEnum under the name "TimeFrame".
 */
using Core.Mapper.Configuration;
using Mobile.Domain.TrendBars;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists
{
    public class TimeFrameMemento
    {
        public TimeFrame TimeFrame { get; set; }
    }
    
    public class TimeFrameMementoMap : ClassMap<TimeFrameMemento>
    {
        public TimeFrameMementoMap() => MapIntEnum("TimeFrame", m => m.TimeFrame, (m, value) => m.TimeFrame = value);
    }
}
