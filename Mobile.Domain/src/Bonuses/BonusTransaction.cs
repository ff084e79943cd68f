/*
 * Immutable bonus transaction: the constructor stores each argument once, and the get-only
 * properties return it unchanged, so an instance never changes after construction.
 */
using System;

namespace Mobile.Domain.Bonuses
{
    /// <summary>One change of the bonus balance.</summary>
    public class BonusTransaction : IBonusTransaction
    {
        /// <summary>
        /// No checks are made, so a negative value or a null note is kept as given.
        /// </summary>
        public BonusTransaction(long id, BonusType bonusType, bool isCredit, decimal value, string note, DateTime dateTime)
        {
            Id = id;
            BonusType = bonusType;
            IsCredit = isCredit;
            Value = value;
            Note = note;
            DateTime = dateTime;
        }

        public long Id { get; }
        public BonusType BonusType { get; }
        public bool IsCredit { get; }
        public decimal Value { get; }
        public string Note { get; }
        public DateTime DateTime { get; }
    }
}
