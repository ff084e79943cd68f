namespace Mobile.Domain.Trade.Calculations
{
    /// <summary>The money result of a deal: gross profit, its costs, and the net profit after them.</summary>
    public interface IDealProfit : Mobile.Domain.Trade.TradeStatistics.INetProfitItem
    {
        decimal GrossProfit { get; }

        Commissions Commissions { get; }

        decimal Swap { get; }

        decimal PnlConversionFee { get; }
    }
}
