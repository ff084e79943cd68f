/*
 * Translates a blotter item for a position whose volume was increased. It passes its proto item
 * type and the Increased kind to the shared position-modified base, which does all the work.
 */
using Core.Protobuf.Blotter;
using Mobile.Domain.Blotter.Events.Trade;
using Mobile.Domain.Repositories.Account;

namespace Mobile.Infrastructure.Blotter.Translators.Trade
{
    public sealed class BlotterPositionModifiedVolumeIncreasedEventTranslator : BlotterPositionModifiedEventTranslatorBase
    {
        public BlotterPositionModifiedVolumeIncreasedEventTranslator(ILoginableLinkedAccountRepository loginableLinkedAccountRepository)
            : base(loginableLinkedAccountRepository, ProtoBlotterItemType.PositionModifiedVolumeIncreased, PositionModifiedType.Increased)
        {
        }
    }
}
