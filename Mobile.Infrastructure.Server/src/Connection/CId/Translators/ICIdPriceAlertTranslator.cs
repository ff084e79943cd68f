/*
 * Converts price alert messages to domain price alerts and back.
 */
using Mobile.Domain.CId.EmailAlerts;
using Core.Protobuf.CId.Messages;

namespace Mobile.Infrastructure.Server.Connection.CId.Translators
{
    public interface ICIdPriceAlertTranslator
    {
        IPriceAlert ToDomain(ProtoCHPriceAlert proto);
        ProtoCHPriceAlert ToProto(IPriceAlert domain);
    }
}
