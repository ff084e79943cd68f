/*
 * Chart source data message passing true to its base constructor.
 */
namespace Mobile.AlgoModel.Messages.MarketApi;

public record class ReloadedChartSourceDataMessage : ChartSourceDataMessage
{
    public ReloadedChartSourceDataMessage() : base(true)
    {
    }
}
