/*
 * Maps the pending-order-filled proto type to the PendingOrderFilledItem domain type; all
 * translation is inherited from the trade base.
 */
using Core.Protobuf.Blotter;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Repositories.Account;

namespace Mobile.Infrastructure.Blotter.Translators.Trade
{
    public sealed class BlotterPendingOrderFilledEventTranslator : BlotterTradeEventTranslatorBase
    {
        public BlotterPendingOrderFilledEventTranslator(ILoginableLinkedAccountRepository loginableLinkedAccountRepository)
            : base(loginableLinkedAccountRepository, ProtoBlotterItemType.PendingOrderFilled, BlotterItemType.PendingOrderFilledItem)
        {
        }
    }
}
