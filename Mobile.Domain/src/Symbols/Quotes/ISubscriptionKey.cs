/*
 * Declares a key that describes itself as a string for logging.
 */
namespace Mobile.Domain.Symbols.Quotes
{
    public interface ISubscriptionKey
    {
        string GetStringRepresentationForLogger();
    }
}
