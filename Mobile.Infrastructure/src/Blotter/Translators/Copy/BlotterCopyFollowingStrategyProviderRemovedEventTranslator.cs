/*
 * Maps the copy-following strategy-provider-removed proto type to its domain type and passes a ROI
 * translator, so the following base fills in the payload's ROI points.
 */
using Core.Protobuf.Blotter;
using Mobile.Domain.Blotter.Events;

namespace Mobile.Infrastructure.Blotter.Translators.Copy
{
    public sealed class BlotterCopyFollowingStrategyProviderRemovedEventTranslator : BlotterCopyFollowingEventTranslatorBase
    {
        public BlotterCopyFollowingStrategyProviderRemovedEventTranslator(IGetTraderAccountService getTraderAccountService, IBlotterRoiListTranslator blotterRoiListTranslator)
            : base(getTraderAccountService, blotterRoiListTranslator, ProtoBlotterItemType.CopyFollowingStrategyProviderRemoved, BlotterItemType.CopyFollowingStrategyProviderRemoved)
        {
        }
    }
}
