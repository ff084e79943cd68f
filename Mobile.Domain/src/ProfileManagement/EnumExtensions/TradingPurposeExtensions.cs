/*
 * Turns a TradingPurpose into its MobileStrings label. It maps seven members and throws
 * ArgumentOutOfRangeException for any other value.
 */
using System;
using Mobile.Domain.ProfileManagement.Enums;
using Mobile.LocalizedStrings;

namespace Mobile.Domain.ProfileManagement.EnumExtensions
{
    public static class TradingPurposeExtensions
    {
        public static string ToText(this TradingPurpose tradingPurpose)
        {
            switch (tradingPurpose)
            {
                case TradingPurpose.BuyAndHoldInvestment:
                    return MobileStrings.ProfileManagement_BuyAndHoldInvestment;
                case TradingPurpose.CapitalPreservation:
                    return MobileStrings.ProfileManagement_CapitalPreservation;
                // HedgingOfExposure reads the longer HedgingOfExposureToAnUnderlyingAsset key.
                case TradingPurpose.HedgingOfExposure:
                    return MobileStrings.ProfileManagement_HedgingOfExposureToAnUnderlyingAsset;
                case TradingPurpose.IntradayTrading:
                    return MobileStrings.ProfileManagement_IntradayTrading;
                case TradingPurpose.InvestmentPortfolioDiversification:
                    return MobileStrings.ProfileManagement_InvestmentPortfolioDiversification;
                case TradingPurpose.ShortTermInvestments:
                    return MobileStrings.ProfileManagement_ShortTermInvestments;
                case TradingPurpose.Speculation:
                    return MobileStrings.ProfileManagement_Speculation;
                // A member added to TradingPurpose needs a case here too; otherwise its value
                // falls through to this default and ToText throws for it.
                default:
                    throw new ArgumentOutOfRangeException(nameof(tradingPurpose), tradingPurpose, null);
            }
        }
    }
}
