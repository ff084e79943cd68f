/*
 * Outcome of an add-funds request; Success is zero, so a default value reads as success.
 */
using System;

namespace Mobile.Domain.Copy.Followers.FundsManagement
{
    public enum DepositInvestmentResult
    {
        Success,
        NotEnoughFunds,
        Failure,
    }
}
