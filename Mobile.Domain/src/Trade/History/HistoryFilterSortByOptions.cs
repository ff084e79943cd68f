namespace Mobile.Domain.Trade.History
{
    /// <summary>
    /// The column the deal history is sorted by. The SortBy* names are the header buttons' names for the
    /// same columns.
    /// </summary>
    public enum HistoryFilterSortByOptions
    {
        CloseAndOpenTime,
        Closed,
        Opened,
        Symbol,
        Side,
        Size,
        PL,
        Aggregated,
        SortByTitle = Symbol,
        SortBySide = Side,
        SortBySize = Size,
        SortByNetPnl = PL,
        SortByOpeningTime = Opened,
        SortByClosingTime = Closed
    }
}
