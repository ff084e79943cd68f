using System;

namespace Mobile.Domain.Symbols.Trend
{
    public enum TrendDirection
    {
        Same,
        Up,
        Down,
        Invariable = Same,
    }
}
