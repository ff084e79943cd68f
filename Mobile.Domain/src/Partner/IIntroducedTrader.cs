using System;

namespace Mobile.Domain.Partner
{
    /// <summary>
    /// Represents information about introduced trader
    /// </summary>
    public interface IIntroducedTrader
    {
        /// <summary>
        /// Unique number of the trade (the current trader ID).
        /// </summary>
        int Login { get; }

        /// <summary>
        /// Unique number of the trade.
        /// </summary>
        long Id { get; }

        /// <summary>
        /// The date and time the user account was created (yyyy-mm-dd-hh-mm-ss).
        /// </summary>
        DateTime CreationDateTime { get; }
        
        /// <summary>
        /// The date and time of the last login (yyyy-mm-dd-hh-mm-ss).
        /// </summary>
        DateTime? LastLoginDateTime { get; }

        /// <summary>
        /// The current balance amount on the account.
        /// </summary>
        decimal Balance { get; }

        /// <summary>
        /// Currency name.
        /// </summary>
        string DepositCurrency { get; }

        /// <summary>
        /// The total rebate calculated. The max value to be set — 100. 
        /// </summary>
        int Rebate { get; }

        /// <summary>
        /// Indicates whether the IB has been added to the account’s tree
        /// 0 - not IB; 1-IB
        /// </summary>
        bool IsPartner { get; }

        /// <summary>
        /// The full name of the client
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Client's email.
        /// </summary>
        string Email { get; }

        /// <summary>
        /// Client's phone number.
        /// </summary>
        string Phone { get; }

        /// <summary>
        /// The MonthlyVolume of the currently running month 
        /// </summary>
        decimal MonthlyVolumeInUsd { get; }

        /// <summary>
        /// The total monthly volume of this IB and its downline IBs
        /// </summary>
        decimal GroupMonthlyVolumeInUsd { get; }

        /// <summary>
        /// The ranking of the introduced trader 
        /// </summary>
        int RankId { get; }

        /// <summary>
        /// The current month's bonus of the introduced trader 
        /// </summary>
        decimal PartnerBonus { get; }
        
        /// <summary>
        /// Event for rebate update notification
        /// </summary>
        event Action RebateUpdated;

        /// <summary>
        /// Update rebate for the introduced trader. 
        /// </summary>
        void UpdateRebate(int newRebate);
    }
}
