/*
 * Closing details of a position: closed size, commissions, gross profit, swap, conversion fee,
 * entry price, open time and conversion rate. Min and max equity are nullable, unlike the other
 * amounts.
 */
using System;
using Mobile.Domain.Sizes;

namespace Mobile.Domain.Deals
{
    public interface ILightClosePositionDetails
    {
        Size ClosedSize { get; }
        decimal Commission { get; }
        decimal FollowerCommission { get; }
        decimal GrossProfit { get; }
        decimal PartnerCommission { get; }
        decimal? MaxEquity { get; }
        decimal? MinEquity { get; }
        decimal EntryPrice { get; }
        DateTime PositionOpenTime { get; }

        decimal QuoteToDepositConversionRate { get; }
        decimal Swap { get; }
        decimal PnlConversionFee { get; }
    }
}
