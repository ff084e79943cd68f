using Mobile.Domain.Application.Events;
using Mobile.Domain.Symbols.Exchangers.Defer;

namespace Mobile.Domain.Symbols.Exchangers
{
    /// <summary>
    /// Stands where an exchanger could not be built (an asset was missing): it never can exchange.
    /// </summary>
    public sealed class VoidDeferExchanger : IDeferExchanger
    {
        public bool CanExchange => false;

        public decimal? ExchangeRate => null;

        public IEvent<IDeferExchangerChangedListener> ChangedEvent { get; } = new VoidEvent<IDeferExchangerChangedListener>();

        public decimal Exchange(decimal value)
        {
            throw new DeferExchangerException("There is no exchanger for missing assets");
        }

        public void Dispose()
        {
        }

        public string GetTroubleshootingState()
        {
            return $"CanExchange: {CanExchange}, State: Void";
        }
    }
}
