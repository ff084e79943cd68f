/*
 * Default-strategy message record carrying one indicator series identity, supplied through its
 * constructor.
 */
namespace Mobile.AlgoModel.Messages.MarketApi;

#nullable enable

public record class LoadIncomingIndicatorSeriesMessage : Message
{
    public LoadIncomingIndicatorSeriesMessage(string IndicatorSeriesIdentity) : base(MessageStrategyKind.Default)
    {
        this.IndicatorSeriesIdentity = IndicatorSeriesIdentity;
    }

    #region Parametrized Properties

    /// <summary>
    /// The init accessor lets an initializer or with-expression replace the constructor value.
    /// </summary>
    public string IndicatorSeriesIdentity { get; init; }

    #endregion
}
