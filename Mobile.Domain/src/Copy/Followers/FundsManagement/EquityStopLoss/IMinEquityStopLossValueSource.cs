/*
 * Disposable nullable value source for the lower bound of an equity stop loss.
 */
using Mobile.Domain.ValueSources;
using System;

namespace Mobile.Domain.Copy.Followers.FundsManagement.EquityStopLoss
{
    public interface IMinEquityStopLossValueSource : IValueSource<decimal?>, IDisposable
    {
    }
}
