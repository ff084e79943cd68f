/*
 * Message record carrying a series identity, a start index and an array of values, built with the
 * processable-in-data-mode strategy kind.
 */
namespace Mobile.AlgoModel.Messages.MarketApi;

public record class UpdatedIncomingIndicatorSeriesDataMessage : Message
{
    public UpdatedIncomingIndicatorSeriesDataMessage
    (
        string IndicatorSeriesIdentity,
        int StartIndex,
        double[] Values
    )

        : base(MessageStrategyKind.ProcessableInDataMode)
    {
        // Stores the arguments unchecked, so null strings or arrays and negative indexes pass
        // through.
        this.IndicatorSeriesIdentity = IndicatorSeriesIdentity;
        this.StartIndex = StartIndex;
        this.Values = Values;
    }

    #region Parametrized Properties

    public string IndicatorSeriesIdentity { get; init; }

    public int StartIndex { get; init; }

    public double[] Values { get; init; }

    #endregion
}
