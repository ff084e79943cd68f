/*
 * Outcome of a remove-funds request; Success is zero, so a default value reads as success.
 */
using System;

namespace Mobile.Domain.Copy.Followers.FundsManagement
{
    public enum WithdrawInvestmentResult
    {
        Success,
        InsufficientFunds,
        Failure,
    }
}
