/*
 * Translates a blotter item for a reversed position. It passes its proto item type and the
 * Reversed modification kind to the shared position-modified base, which does all the work.
 */
using Core.Protobuf.Blotter;
using Mobile.Domain.Blotter.Events.Trade;
using Mobile.Domain.Repositories.Account;

namespace Mobile.Infrastructure.Blotter.Translators.Trade
{
    public sealed class BlotterPositionModifiedReversedEventTranslator : BlotterPositionModifiedEventTranslatorBase
    {
        public BlotterPositionModifiedReversedEventTranslator(ILoginableLinkedAccountRepository loginableLinkedAccountRepository)
            : base(loginableLinkedAccountRepository, ProtoBlotterItemType.PositionModifiedReversed, PositionModifiedType.Reversed)
        {
        }
    }
}
