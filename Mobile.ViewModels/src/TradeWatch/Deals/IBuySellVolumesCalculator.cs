using Mobile.Domain.Deals;

namespace Mobile.ViewModels.TradeWatch.Deals
{
    /// <summary>
    /// What the client bought and sold in a deal: the base asset on one side, the quote asset
    /// (filled volume times execution price) on the other.
    /// </summary>
    public interface IBuySellVolumesCalculator
    {
        BuySellVolumes Calculate(IDeal deal);
    }
}
