/*
 * Disposable nullable value source for the upper bound of an equity stop loss.
 */
using Mobile.Domain.ValueSources;
using System;

namespace Mobile.Domain.Copy.Followers.FundsManagement.EquityStopLoss
{
    public interface IMaxEquityStopLossValueSource : IValueSource<decimal?>, IDisposable
    {
    }
}
