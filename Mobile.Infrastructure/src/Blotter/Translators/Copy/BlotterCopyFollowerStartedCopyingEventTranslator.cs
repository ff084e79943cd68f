/*
 * Registers the copy-follower-started-copying proto type and maps it to the matching domain type;
 * the follower base does all translation, including the trader account and ROI lookups.
 */
using Core.Protobuf.Blotter;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Repositories.Account;

namespace Mobile.Infrastructure.Blotter.Translators.Copy
{
    public sealed class BlotterCopyFollowerStartedCopyingEventTranslator : BlotterCopyFollowerEventTranslatorBase
    {
        public BlotterCopyFollowerStartedCopyingEventTranslator(ILoginableLinkedAccountRepository loginableLinkedAccountRepository, IBlotterRoiListTranslator blotterRoiListTranslator)
            : base(loginableLinkedAccountRepository, blotterRoiListTranslator, ProtoBlotterItemType.CopyFollowerStartedCopying, BlotterItemType.CopyFollowerStartedCopying)
        {
        }
    }
}
