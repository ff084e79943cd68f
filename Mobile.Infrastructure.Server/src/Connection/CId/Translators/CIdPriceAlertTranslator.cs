/*
 * Converts price alerts between protobuf messages and domain objects; reading maps fields
 * directly, while writing hands the domain values to an injected factory that builds the message.
 */
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.Instrumentation.Messages;
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Mobile.Infrastructure.Server.Connection.CId.Factories;
using Mobile.Infrastructure.Server.Extensions;
using Mobile.Infrastructure.Server.Repositories.Symbols;
using Core.Tools.Time;

namespace Mobile.Infrastructure.Server.Connection.CId.Translators
{
    [Export(typeof(ICIdPriceAlertTranslator))]
    public class CIdPriceAlertTranslator : ICIdPriceAlertTranslator
    {
        private readonly IProtoCHPriceAlertFactory _protoCHPriceAlertFactory;

        public CIdPriceAlertTranslator(IProtoCHPriceAlertFactory protoCHPriceAlertFactory)
        {
            this._protoCHPriceAlertFactory = protoCHPriceAlertFactory;
        }

        public IPriceAlert ToDomain(ProtoCHPriceAlert proto)
        {
            // Arguments are positional: timestamp from Unix milliseconds, id, message, mapped
            // condition, symbol, price cast to decimal, mapped quote type and show flag.
            return new CIdPriceAlert(UnixTimeFormatHelper.GetDateTimeFromMilliseconds(proto.UtcLastUpdateTimestamp), proto.Id, proto.AlertMessage, proto.Condition.ToDomainConditionType(), proto.SymbolName, (decimal) proto.Price, proto.QuoteType.ToDomainFromCIdQuoteType(), proto.ShowAlert);
        }

        public ProtoCHPriceAlert ToProto(IPriceAlert domain)
        {
            // The last update time is not passed on, so an outgoing alert holds only what the
            // factory sets from these seven values.
            return _protoCHPriceAlertFactory.Create(domain.Id, domain.SymbolName, domain.QuoteType, domain.ConditionType, domain.Price, domain.AlertMessage, domain.ShowAlert);
        }
    }
}
