/*
 * Read-only view of one bonus transaction; its BonusType decides whether RealizedBonusProvider
 * adds, subtracts or ignores Value.
 */
using System;
using Mobile.Domain.Instrumentation;

namespace Mobile.Domain.Bonuses
{
    public interface IBonusTransaction : IDomainObjectWithId
    {
        BonusType BonusType { get; }
        bool IsCredit { get; }
        decimal Value { get; }
        string Note { get; }
        DateTime DateTime { get; }
    }
}
