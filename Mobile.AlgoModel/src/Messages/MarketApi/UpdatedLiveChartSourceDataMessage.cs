/*
 * Chart source data message passing false, unlike the history and reloaded variants.
 */
namespace Mobile.AlgoModel.Messages.MarketApi;

public record class UpdatedLiveChartSourceDataMessage : ChartSourceDataMessage
{
    public UpdatedLiveChartSourceDataMessage() : base(false)
    {
    }
}
