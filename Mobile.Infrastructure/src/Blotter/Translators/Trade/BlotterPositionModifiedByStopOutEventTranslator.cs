/*
 * Translates a position-modified blotter item caused by a smart stop-out. All the work is in the
 * shared position-modified base; this class only passes it its proto item type and its
 * modification kind.
 */
using Core.Protobuf.Blotter;
using Mobile.Domain.Blotter.Events.Trade;
using Mobile.Domain.Repositories.Account;

namespace Mobile.Infrastructure.Blotter.Translators.Trade
{
    public sealed class BlotterPositionModifiedByStopOutEventTranslator : BlotterPositionModifiedEventTranslatorBase
    {
        public BlotterPositionModifiedByStopOutEventTranslator(ILoginableLinkedAccountRepository loginableLinkedAccountRepository)
            : base(loginableLinkedAccountRepository, ProtoBlotterItemType.PositionModifiedByStopOut, PositionModifiedType.ModifiedBySmartStopOut)
        {
        }
    }
}
