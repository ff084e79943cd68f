/*
 * Registers the copy-follower-withdrew-funds proto type and maps it to the matching domain type;
 * the follower base does all translation, including the trader account and ROI lookups.
 */
using Core.Protobuf.Blotter;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Repositories.Account;

namespace Mobile.Infrastructure.Blotter.Translators.Copy
{
    public sealed class BlotterCopyFollowerWithdrewFundsEventTranslator : BlotterCopyFollowerEventTranslatorBase
    {
        public BlotterCopyFollowerWithdrewFundsEventTranslator(ILoginableLinkedAccountRepository loginableLinkedAccountRepository, IBlotterRoiListTranslator blotterRoiListTranslator)
            : base(loginableLinkedAccountRepository, blotterRoiListTranslator, ProtoBlotterItemType.CopyFollowerWithdrewFunds, BlotterItemType.CopyFollowerWithdrewFunds)
        {
        }
    }
}
