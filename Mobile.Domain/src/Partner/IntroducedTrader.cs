/*
 * Immutable snapshot of one introduced trader's account, contact and volume figures. Through
 * IDomainObjectWithId it is identified by trader id. After construction only the rebate rate can
 * change, through UpdateRebate, and IsPartner is derived from the rank id.
 */
using System;
using Mobile.Domain.Instrumentation;

namespace Mobile.Domain.Partner
{
    /// <summary>A trader the partner introduced; one with a partner rank is a sub-partner.</summary>
    public class IntroducedTrader : IDomainObjectWithId
    {
        public IntroducedTrader(int login, long traderId, DateTime creationDate, DateTime? lastLoginDate, decimal balance,
            string depositCurrency, int rebateRate, string introducingBroker, string name, string email, string phone,
            decimal monthlyVolumeInUsd, decimal groupMonthlyVolumeInUsd, long rankId, decimal ibBonus)
        {
            Login = login;
            // The constructor's traderId becomes Id, the identity that IDomainObjectWithId
            // requires; Login is stored as a separate value.
            Id = traderId;
            CreationDate = creationDate;
            LastLoginDate = lastLoginDate;
            Balance = balance;
            DepositCurrency = depositCurrency;
            RebateRate = rebateRate;
            IntroducingBroker = introducingBroker;
            Name = name;
            Email = email;
            Phone = phone;
            MonthlyVolumeInUsd = monthlyVolumeInUsd;
            GroupMonthlyVolumeInUsd = groupMonthlyVolumeInUsd;
            RankId = rankId;
            IbBonus = ibBonus;
        }

        public int Login { get; }
        /// <summary>The trader id.</summary>
        public long Id { get; }
        public DateTime CreationDate { get; }
        public DateTime? LastLoginDate { get; }
        public decimal Balance { get; }
        public string DepositCurrency { get; }
        /// <summary>
        /// The only mutable property. Its private setter is reached only through UpdateRebate.
        /// </summary>
        public int RebateRate { get; private set; }
        public string IntroducingBroker { get; }
        public string Name { get; }
        public string Email { get; }
        public string Phone { get; }
        public decimal MonthlyVolumeInUsd { get; }
        public decimal GroupMonthlyVolumeInUsd { get; }
        public long RankId { get; }
        public decimal IbBonus { get; }
        /// <summary>
        /// A rank id of 0 means no partner rank. Any other value, negative ones included, makes
        /// IsPartner true.
        /// </summary>
        public bool IsPartner => RankId != 0;

        /// <summary>
        /// Stores the rate as given, without any range check.
        /// </summary>
        public void UpdateRebate(int rebateRate)
        {
            RebateRate = rebateRate;
        }
    }
}
