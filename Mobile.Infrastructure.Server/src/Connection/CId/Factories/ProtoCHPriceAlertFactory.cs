/*
 * Builds a proto price alert from domain values. The overload that takes an id builds through the
 * one without an id and then sets Id, so both share the same field mapping.
 */
using Core.Protobuf.CId.Messages;
using Mobile.Domain.CId.EmailAlerts.PriceAlerts;
using Mobile.Domain.Symbols;
using Mobile.Infrastructure.Server.Repositories.Symbols;

namespace Mobile.Infrastructure.Server.Connection.CId.Factories
{
    /// <summary>The price goes out as the price itself, as the translator reads it back.</summary>
    public sealed class ProtoCHPriceAlertFactory : IProtoCHPriceAlertFactory
    {
        public ProtoCHPriceAlert Create(string symbolName, QuoteType quoteType, ConditionType conditionType, decimal price, string alertMessage, bool showAlert)
        {
            return new ProtoCHPriceAlert
            {
                SymbolName = symbolName,
                QuoteType = quoteType.ToCIdProtoQuoteType(),
                Condition = conditionType == ConditionType.LessOrEqual ? ProtoCHPriceAlertCondition.LessOrEqual : ProtoCHPriceAlertCondition.GreaterOrEqual,
                Price = (double)price,
                AlertMessage = alertMessage,
                ShowAlert = showAlert
            };
        }

        public ProtoCHPriceAlert Create(long alertId, string symbolName, QuoteType quoteType, ConditionType conditionType, decimal price, string alertMessage, bool showAlert)
        {
            var alert = Create(symbolName, quoteType, conditionType, price, alertMessage, showAlert);
            // Without this overload, Id keeps its proto default.
            alert.Id = alertId;
            return alert;
        }
    }
}
