using System;

namespace Mobile.Domain.Trading.Positions.Aggregation
{
    public class PositionsTabViewModelMemento
    {
    }
}
