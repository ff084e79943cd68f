/*
 * Declares a handle with Unsubscribe, which the VWAP source calls on disposal.
 */
namespace Mobile.Domain.Symbols.Quotes
{
    public interface ISubscription
    {
        void Unsubscribe();
    }
}
