/*
 * Maps the position-closed-by-user proto type to a position-closed item marked Closed; the closed
 * base records such closes as market deals.
 */
using Core.Protobuf.Blotter;
using Mobile.Domain.Blotter.Events.Trade;
using Mobile.Domain.Repositories.Account;

namespace Mobile.Infrastructure.Blotter.Translators.Trade
{
    public sealed class BlotterPositionClosedByUserEventTranslator : BlotterPositionClosedEventTranslatorBase
    {
        public BlotterPositionClosedByUserEventTranslator(ILoginableLinkedAccountRepository loginableLinkedAccountRepository)
            : base(loginableLinkedAccountRepository, ProtoBlotterItemType.PositionClosedByUser, PositionClosedType.Closed)
        {
        }
    }
}
