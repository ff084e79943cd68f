/*
 * Default-strategy message record wrapping an array of indicator series data.
 */
namespace Mobile.AlgoModel.Messages.MarketApi;

using Domain.AlgoTools;

public record class UpdateIndicatorSeriesMessage : Message
{
    public UpdateIndicatorSeriesMessage(IndicatorSeriesData[] Data) : base(MessageStrategyKind.Default)
    {
        // Keeps the given array reference, which record equality compares by reference.
        this.Data = Data;
    }

    #region Parametrized Properties

    public IndicatorSeriesData[] Data { get; init; }

    #endregion
}
