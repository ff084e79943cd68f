using System;
using Mobile.Domain.Instrumentation;

namespace Mobile.Domain.Trade
{
    public interface ITransaction : IDomainObjectWithId
    {
        ChangeBalanceType ChangeBalanceType { get; }

        decimal Amount { get; }

        /// <summary>Null when the server gave no time.</summary>
        DateTime? UtcTime { get; }

        string ExternalNote { get; }
    }
}
