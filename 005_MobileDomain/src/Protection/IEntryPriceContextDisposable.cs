using System;
using Mobile.Domain.Trading;

namespace Mobile.Domain.Protection
{
    public interface IEntryPriceContextDisposable : IDisposable
    {
        EntryPrice Value { get; set; }
    }
}
