/*
 * Maps the copy-paid-commissions proto type onto the differently named ManagerFeeWithdrawal domain
 * type; the commissions base does all translation and the account lookup.
 */
using Core.Protobuf.Blotter;
using Mobile.Domain.Blotter.Events;

namespace Mobile.Infrastructure.Blotter.Translators.Copy
{
    public sealed class BlotterCopyPaidCommissionsEventTranslator : BlotterCopyCommissionsEventTranslatorBase
    {
        public BlotterCopyPaidCommissionsEventTranslator(IGetTraderAccountService getTraderAccountService)
            : base(getTraderAccountService, ProtoBlotterItemType.CopyPaidCommissions, BlotterItemType.ManagerFeeWithdrawal)
        {
        }
    }
}
