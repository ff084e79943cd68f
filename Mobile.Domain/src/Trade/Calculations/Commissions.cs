namespace Mobile.Domain.Trade.Calculations
{
    /// <summary>
    /// The commissions charged on a deal or position: the broker's, the introducing partner's and the copy-trading one.
    /// </summary>
    public class Commissions
    {
        public Commissions(decimal brokerCommission, decimal partnerCommission, decimal copyTradingCommission, bool? isMirroringCommission = null)
        {
            BrokerCommission = brokerCommission;
            PartnerCommission = partnerCommission;
            CopyTradingCommission = copyTradingCommission;
            IsMirroringCommission = isMirroringCommission;
        }

        public decimal BrokerCommission { get; }

        public decimal PartnerCommission { get; }

        public decimal CopyTradingCommission { get; }

        public bool? IsMirroringCommission { get; }

        public decimal TotalCommission => BrokerCommission + PartnerCommission + CopyTradingCommission;
    }
}
