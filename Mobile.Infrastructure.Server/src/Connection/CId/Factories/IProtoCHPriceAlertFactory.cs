/*
 * Builds price alert messages from symbol, quote type, condition, price, message and display flag;
 * the second overload also takes an alert id, for an alert that already has one.
 */
using Mobile.Domain.CId.EmailAlerts.PriceAlerts;
using Mobile.Domain.Symbols;
using Core.Protobuf.CId.Messages;

namespace Mobile.Infrastructure.Server.Connection.CId.Factories
{
    public interface IProtoCHPriceAlertFactory
    {
        ProtoCHPriceAlert Create(string symbolName, QuoteType quoteType, ConditionType conditionType, decimal price, string alertMessage, bool showAlert);
        ProtoCHPriceAlert Create(long alertId, string symbolName, QuoteType quoteType, ConditionType conditionType, decimal price, string alertMessage, bool showAlert);
    }
}
