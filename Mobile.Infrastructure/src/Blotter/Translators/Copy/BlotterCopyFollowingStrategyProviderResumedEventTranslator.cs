/*
 * Maps the copy-following strategy-provider-resumed proto type to its domain type and passes a ROI
 * translator, so the following base fills in the payload's ROI points.
 */
using Core.Protobuf.Blotter;
using Mobile.Domain.Blotter.Events;

namespace Mobile.Infrastructure.Blotter.Translators.Copy
{
    public sealed class BlotterCopyFollowingStrategyProviderResumedEventTranslator : BlotterCopyFollowingEventTranslatorBase
    {
        public BlotterCopyFollowingStrategyProviderResumedEventTranslator(IGetTraderAccountService getTraderAccountService, IBlotterRoiListTranslator blotterRoiListTranslator)
            : base(getTraderAccountService, blotterRoiListTranslator, ProtoBlotterItemType.CopyFollowingStrategyProviderResumed, BlotterItemType.CopyFollowingStrategyProviderResumed)
        {
        }
    }
}
