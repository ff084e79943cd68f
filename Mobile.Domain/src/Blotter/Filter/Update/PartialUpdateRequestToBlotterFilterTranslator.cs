/*
 * Builds a new filter from the current filter and a partial request. A non-null request value
 * replaces its counterpart and null keeps it. Broker messages merge per key into a copy, so the
 * current filter's map is left untouched.
 */
using System.Linq;

namespace Mobile.Domain.Blotter.Filter.Update
{
    public class PartialUpdateRequestToBlotterFilterTranslator : IPartialUpdateRequestToBlotterFilterTranslator
    {
        public IBlotterFilter Translate(IBlotterFilter currentFilter, IPartialUpdateFilterRequest request)
        {
            // The stored accounts of other brokers stay in EnabledAccounts/DisabledAccounts; the
            // filter translator replaces the own ones with the CId accounts.
            var brokerMessages = currentFilter.BrokerMessages.ToDictionary(m => m.Key, m => m.Value);
            // Example: stored {a: true, b: false} with request {b: true, c: false} gives {a: true,
            // b: true, c: false}; a null request map keeps the copy as it was.
            if (request.BrokerMessages != null)
                foreach (var brokerMessage in request.BrokerMessages)
                    brokerMessages[brokerMessage.Key] = brokerMessage.Value;

            return new BlotterFilter(request.ExcludedTypes ?? currentFilter.ExcludedTypes,
                request.EnabledAccounts ?? currentFilter.EnabledCIdTraderAccounts,
                request.DisabledAccounts ?? currentFilter.DisabledCIdTraderAccounts,
                currentFilter.EnabledAccounts, currentFilter.DisabledAccounts,
                request.TradingCentralAliases ?? currentFilter.TradingCentralAliases,
                request.AutochartistAliases ?? currentFilter.AutochartistAliases,
                currentFilter.AssetNames, brokerMessages);
        }
    }
}
