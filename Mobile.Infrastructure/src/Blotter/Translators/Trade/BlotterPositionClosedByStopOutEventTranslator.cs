/*
 * Maps the position-closed-by-stop-out proto type to a position-closed item marked
 * ClosedBySmartStopOut; the closed base records such closes as market deals.
 */
using Core.Protobuf.Blotter;
using Mobile.Domain.Blotter.Events.Trade;
using Mobile.Domain.Repositories.Account;

namespace Mobile.Infrastructure.Blotter.Translators.Trade
{
    public sealed class BlotterPositionClosedByStopOutEventTranslator : BlotterPositionClosedEventTranslatorBase
    {
        public BlotterPositionClosedByStopOutEventTranslator(ILoginableLinkedAccountRepository loginableLinkedAccountRepository)
            : base(loginableLinkedAccountRepository, ProtoBlotterItemType.PositionClosedByStopOut, PositionClosedType.ClosedBySmartStopOut)
        {
        }
    }
}
