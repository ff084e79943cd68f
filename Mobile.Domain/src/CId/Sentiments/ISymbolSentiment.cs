/*
 * Holds a symbol's buy and sell percentages, data-present and obsolete flags, and an update event.
 */
namespace Mobile.Domain.CId.Sentiments
{
    public interface ISymbolSentiment
    {
        bool HasData { get; }

        decimal SellPercentage { get; }

        decimal BuyPercentage { get; }

        bool IsObsolete { get; }

        event System.Action Updated;
    }
}
