/*
 * Maps the position-closed-by-protection proto type to a position-closed item marked ClosedBySLTP.
 * This is the one close kind for which the closed base reads which protection fired.
 */
using Core.Protobuf.Blotter;
using Mobile.Domain.Blotter.Events.Trade;
using Mobile.Domain.Repositories.Account;

namespace Mobile.Infrastructure.Blotter.Translators.Trade
{
    public sealed class BlotterPositionClosedByProtectionEventTranslator : BlotterPositionClosedEventTranslatorBase
    {
        public BlotterPositionClosedByProtectionEventTranslator(ILoginableLinkedAccountRepository loginableLinkedAccountRepository)
            : base(loginableLinkedAccountRepository, ProtoBlotterItemType.PositionClosedByProtection, PositionClosedType.ClosedBySLTP)
        {
        }
    }
}
