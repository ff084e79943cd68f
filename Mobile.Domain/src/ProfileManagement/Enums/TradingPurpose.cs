/*
 * Trading purposes numbered 0 to 6, from intraday trading to capital preservation.
 */
namespace Mobile.Domain.ProfileManagement.Enums
{
    public enum TradingPurpose
    {
        IntradayTrading,

        ShortTermInvestments,

        Speculation,

        HedgingOfExposure,

        InvestmentPortfolioDiversification,

        BuyAndHoldInvestment,

        CapitalPreservation
    }
}
