/*
 * Message records for symbol data: requests for symbol infos and subscription changes, their
 * replies, and single quote changes. The quote change record uses a different MessageStrategyKind
 * from the others.
 */
namespace Mobile.AlgoModel.Messages.SymbolsApi
{
    public sealed record class SymbolInfoData(string Name, double PipSize, int Digits);

    public sealed record class SymbolQuoteData(string SymbolName, double Bid, double Ask);

    /// <summary>
    /// Takes its symbol names through an init property rather than a constructor parameter; record
    /// equality compares such arrays by reference.
    /// </summary>
    public record class LoadSymbolInfosMessage() : Message(MessageStrategyKind.Default)
    {
        public string[] SymbolNames { get; init; }
    }

    public record class LoadedSymbolInfosDataMessage(SymbolInfoData[] SymbolInfos) : Message(MessageStrategyKind.Default);

    public record class UpdateSymbolSubscriptionsMessage(string[] SymbolNames) : Message(MessageStrategyKind.Default);

    public record class UpdatedSymbolSubscriptionsDataMessage(SymbolQuoteData[] SymbolQuotes) : Message(MessageStrategyKind.Default);

    public record class ChangedSymbolQuotesDataMessage(SymbolQuoteData SymbolQuote) : Message(MessageStrategyKind.ProcessableInDataMode);
}
