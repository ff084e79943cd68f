/*
 * Maps the order-rejected proto type onto the PendingOrderRejectedItem domain type for every
 * rejection; all translation is inherited from the trade base.
 */
using Core.Protobuf.Blotter;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Repositories.Account;

namespace Mobile.Infrastructure.Blotter.Translators.Trade
{
    public sealed class BlotterOrderRejectedEventTranslator : BlotterTradeEventTranslatorBase
    {
        public BlotterOrderRejectedEventTranslator(ILoginableLinkedAccountRepository loginableLinkedAccountRepository)
            : base(loginableLinkedAccountRepository, ProtoBlotterItemType.OrderRejected, BlotterItemType.PendingOrderRejectedItem)
        {
        }
    }
}
