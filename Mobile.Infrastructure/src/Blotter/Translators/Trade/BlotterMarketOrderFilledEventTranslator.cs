/*
 * Maps the market-order-filled proto type to the OrderFilledItem domain type; all translation is
 * inherited from the trade base.
 */
using Core.Protobuf.Blotter;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Repositories.Account;

namespace Mobile.Infrastructure.Blotter.Translators.Trade
{
    public sealed class BlotterMarketOrderFilledEventTranslator : BlotterTradeEventTranslatorBase
    {
        public BlotterMarketOrderFilledEventTranslator(ILoginableLinkedAccountRepository loginableLinkedAccountRepository)
            : base(loginableLinkedAccountRepository, ProtoBlotterItemType.MarketOrderFilled, BlotterItemType.OrderFilledItem)
        {
        }
    }
}
