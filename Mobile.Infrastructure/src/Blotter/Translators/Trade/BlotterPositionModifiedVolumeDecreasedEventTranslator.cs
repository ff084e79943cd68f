/*
 * Translates a blotter item for a position whose volume was decreased. It passes its proto item
 * type and the Decreased kind to the shared position-modified base, which does all the work.
 */
using Core.Protobuf.Blotter;
using Mobile.Domain.Blotter.Events.Trade;
using Mobile.Domain.Repositories.Account;

namespace Mobile.Infrastructure.Blotter.Translators.Trade
{
    public sealed class BlotterPositionModifiedVolumeDecreasedEventTranslator : BlotterPositionModifiedEventTranslatorBase
    {
        public BlotterPositionModifiedVolumeDecreasedEventTranslator(ILoginableLinkedAccountRepository loginableLinkedAccountRepository)
            : base(loginableLinkedAccountRepository, ProtoBlotterItemType.PositionModifiedVolumeDecreased, PositionModifiedType.Decreased)
        {
        }
    }
}
