/*
 * UI-thread message carrying an added indicator's metadata, its data and its group's data.
 */
using Mobile.AlgoModel.Metadata;

namespace Mobile.ViewModels.Chart.ChartDispatcher.Messages.ToUIThread
{
    public record IndicatorAddedMessage(IIndicatorMetadata IndicatorMetadata, IndicatorData IndicatorData, IndicatorGroupData GroupData)
        : IToUIThreadMessage;
}
