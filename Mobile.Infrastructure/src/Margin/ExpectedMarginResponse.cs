/*
 * Buy and sell margins for one size, keyed by VolumeOrStake.
 */
namespace Mobile.Infrastructure.Margin;

public struct ExpectedMarginResponse
{
    public decimal BuyMargin { get; set; }
    public decimal SellMargin { get; set; }
    public decimal VolumeOrStake { get; set; }
}
