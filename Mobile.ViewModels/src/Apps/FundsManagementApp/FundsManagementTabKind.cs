/*
 * Tab kinds of funds management, where FundOnline and FundsOperation are aliases of Deposits.
 */
using JetBrains.Annotations;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Apps.FundsManagementApp
{
    public enum FundsManagementTabKind
    {
        Undefined,
        Withdrawal,
        Deposits,
        /// <summary>
        /// Aliases share the value of Deposits, so a switch or comparison on this enum cannot tell
        /// them apart.
        /// </summary>
        FundOnline = Deposits,
        FundsOperation = Deposits,
    }
}
