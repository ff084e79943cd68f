/*
 * Bonus transaction kinds; RealizedBonusProvider counts only BonusToBalance and BalanceToBonus.
 */
using System;

namespace Mobile.Domain.Bonuses
{
    public enum BonusType
    {
        Withdrawal,
        Deposit,
        BonusToBalance,
        BalanceToBonus,
    }
}
