using System;

namespace Mobile.Domain.Equality
{
    public interface IPositionForCalculation
    {
        decimal EntryPrice { get; }
    }
}
