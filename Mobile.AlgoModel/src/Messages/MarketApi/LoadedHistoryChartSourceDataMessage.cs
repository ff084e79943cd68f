/*
 * Chart source data message passing true, as the reloaded variant does.
 */
namespace Mobile.AlgoModel.Messages.MarketApi;

public record class LoadedHistoryChartSourceDataMessage : ChartSourceDataMessage
{
    public LoadedHistoryChartSourceDataMessage() : base(true)
    {
    }
}
