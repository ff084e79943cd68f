/*
 * Looks up a symbol's live sentiment by name and subscribes to or unsubscribes from its updates.
 */
namespace Mobile.Domain.CId.Sentiments
{
    public interface ILiveSentimentRepository
    {
        ISymbolSentiment GetSentiment(string symbolName);

        void Subscribe(string symbolName);

        void Unsubscribe(string symbolName);
    }
}
