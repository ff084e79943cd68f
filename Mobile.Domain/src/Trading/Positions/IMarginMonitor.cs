using System;
using Mobile.Domain.Traders;

namespace Mobile.Domain.Trading.Positions
{
    public interface IMarginMonitor
    {
        /// <summary>The used margin of the open positions of one symbol and side.</summary>
        decimal GetMargin(string symbolName, TradeSide tradeSide);
    }
}
