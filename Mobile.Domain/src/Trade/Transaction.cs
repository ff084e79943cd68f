/*
 * Immutable record with an id, a balance-change kind, an amount, an optional UTC time and an
 * external note, all set once by the constructor. UtcTime may be null.
 */
using System;

namespace Mobile.Domain.Trade
{
    /// <summary>One change of the account's balance (a deposit, a withdrawal, ...).</summary>
    public class Transaction : ITransaction
    {
        public Transaction(long id, ChangeBalanceType changeBalanceType, decimal amount, DateTime? utcTime, string externalNote)
        {
            Id = id;
            ChangeBalanceType = changeBalanceType;
            Amount = amount;
            UtcTime = utcTime;
            ExternalNote = externalNote;
        }

        public long Id { get; }
        public ChangeBalanceType ChangeBalanceType { get; }
        public decimal Amount { get; }
        public DateTime? UtcTime { get; }
        public string ExternalNote { get; }
    }
}
