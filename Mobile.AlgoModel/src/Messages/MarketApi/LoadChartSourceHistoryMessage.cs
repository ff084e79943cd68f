/*
 * Default-strategy message record carrying a symbol name and a chart frame period.
 */
namespace Mobile.AlgoModel.Messages.MarketApi;

using Domain.ChartFrames;

#nullable enable

public record class LoadChartSourceHistoryMessage : Message
{
    public LoadChartSourceHistoryMessage() : base(MessageStrategyKind.Default)
    {
    }

    #region Parametrized Properties

    /// <summary>
    /// Assigned only through an initializer, so it stays null if omitted.
    /// </summary>
    public string SymbolName { get; init; }

    public ChartFramePeriod FramePeriod { get; init; }

    #endregion
}
