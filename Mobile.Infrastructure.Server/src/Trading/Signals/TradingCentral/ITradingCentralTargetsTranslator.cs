/*
 * Contract for turning one server TradingCentral entry into domain target data.
 */
using Core.Protobuf.Blotter;
using Mobile.Domain.Trading.Signals.TradingCentral;

namespace Mobile.Infrastructure.Server.Trading.Signals.TradingCentral
{
    public interface ITradingCentralTargetsTranslator
    {
        ITradingCentralTargetData ToDomain(ProtoCIDTradingCentral proto);
    }
}
