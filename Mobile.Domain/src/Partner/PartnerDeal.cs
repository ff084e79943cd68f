using System;
using Mobile.Domain.Instrumentation;

namespace Mobile.Domain.Partner
{
    /// <summary>
    /// A deal of an introduced trader with what it earned the partner. Commissions and markup are
    /// magnitudes and the rebate is negative, so their sum is the partner's revenue.
    /// </summary>
    public class PartnerDeal : IDomainObjectWithId
    {
        public PartnerDeal(long login, long dealId, string symbolName, DateTime executionTime, decimal filledVolume,
            bool ibCommissionsPaid, decimal introducingBrokerCommission, decimal pocketCommission, decimal pocketMarkup,
            decimal rebate)
        {
            Login = login;
            DealId = dealId;
            SymbolName = symbolName;
            ExecutionTime = executionTime;
            FilledVolume = filledVolume;
            IbCommissionsPaid = ibCommissionsPaid;
            IntroducingBrokerCommission = introducingBrokerCommission;
            PocketCommission = pocketCommission;
            PocketMarkup = pocketMarkup;
            Rebate = rebate;
        }

        public long Id => DealId;
        public long Login { get; }
        public long DealId { get; }
        public string SymbolName { get; }
        public DateTime ExecutionTime { get; }
        public decimal FilledVolume { get; }
        public bool IbCommissionsPaid { get; }
        public decimal IntroducingBrokerCommission { get; }
        public decimal PocketCommission { get; }
        public decimal PocketMarkup { get; }
        public decimal Rebate { get; }
        public decimal MarkupRevenue => IntroducingBrokerCommission + PocketCommission + PocketMarkup + Rebate;
    }
}
