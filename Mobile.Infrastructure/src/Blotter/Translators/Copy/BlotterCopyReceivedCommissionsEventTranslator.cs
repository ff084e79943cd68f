/*
 * Maps the copy-received-commissions proto type onto the differently named ManagerProfitDeposit
 * domain type; the commissions base does all translation and the account lookup.
 */
using Core.Protobuf.Blotter;
using Mobile.Domain.Blotter.Events;

namespace Mobile.Infrastructure.Blotter.Translators.Copy
{
    public sealed class BlotterCopyReceivedCommissionsEventTranslator : BlotterCopyCommissionsEventTranslatorBase
    {
        public BlotterCopyReceivedCommissionsEventTranslator(IGetTraderAccountService getTraderAccountService)
            : base(getTraderAccountService, ProtoBlotterItemType.CopyReceivedCommissions, BlotterItemType.ManagerProfitDeposit)
        {
        }
    }
}
