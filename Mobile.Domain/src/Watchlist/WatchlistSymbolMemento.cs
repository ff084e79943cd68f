/*
 * Plain mutable record of a watchlist symbol's last known display values, with a ClassMap that
 * ties each property to a string key for the mapper.
 */
using Core.Mapper.Configuration;
using Mobile.Domain.Symbols;

namespace Mobile.Domain.Watchlist
{
    /// <summary>
    /// The last known state of a watchlist symbol, shown until live data arrives.
    /// </summary>
    public class WatchlistSymbolMemento
    {
        public string SymbolName { get; set; }
        public SymbolState SymbolState { get; set; }
        public int Digits { get; set; }
        public int PipPosition { get; set; }
        public decimal DailyChangeInPips { get; set; }
        public decimal DailyChangeInPercentage { get; set; }
        public decimal High { get; set; }
        public decimal Low { get; set; }
        public decimal Bid { get; set; }
        public decimal Ask { get; set; }
        /// <summary>
        /// Position in the list; the cache service gives a new entry the entry count at creation
        /// and sorts Items by this value.
        /// </summary>
        public int SortOrder { get; set; }
    }

    public class WatchlistSymbolMementoMap : ClassMap<WatchlistSymbolMemento>
    {
        public WatchlistSymbolMementoMap()
        {
            // Each entry pairs a key with a getter and a setter; the keys repeat the property
            // names exactly.
            Map("SymbolName", m => m.SymbolName, (m, value) => m.SymbolName = value);
            // SymbolState is the only enum property and the only one mapped through MapIntEnum
            // instead of Map.
            MapIntEnum("SymbolState", m => m.SymbolState, (m, value) => m.SymbolState = value);
            Map("Digits", m => m.Digits, (m, value) => m.Digits = value);
            Map("PipPosition", m => m.PipPosition, (m, value) => m.PipPosition = value);
            Map("DailyChangeInPips", m => m.DailyChangeInPips, (m, value) => m.DailyChangeInPips = value);
            Map("DailyChangeInPercentage", m => m.DailyChangeInPercentage, (m, value) => m.DailyChangeInPercentage = value);
            Map("High", m => m.High, (m, value) => m.High = value);
            Map("Low", m => m.Low, (m, value) => m.Low = value);
            Map("Bid", m => m.Bid, (m, value) => m.Bid = value);
            Map("Ask", m => m.Ask, (m, value) => m.Ask = value);
            Map("SortOrder", m => m.SortOrder, (m, value) => m.SortOrder = value);
        }
    }
}
