using System;

namespace Mobile.Domain.Symbols.Trend
{
    public enum TrendDirection
    {
        Same,
        Up,
        Down,
        // The price did not move: the quote side and the symbol overview name it both ways.
        Invariable = Same,
    }
}
