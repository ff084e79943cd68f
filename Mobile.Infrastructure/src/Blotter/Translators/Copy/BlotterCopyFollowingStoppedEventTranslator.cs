/*
 * Maps the copy-following-stopped proto type to its domain type and passes a ROI translator, so
 * the following base translates the payload's ROI points.
 */
using Core.Protobuf.Blotter;
using Mobile.Domain.Blotter.Events;

namespace Mobile.Infrastructure.Blotter.Translators.Copy
{
    public sealed class BlotterCopyFollowingStoppedEventTranslator : BlotterCopyFollowingEventTranslatorBase
    {
        public BlotterCopyFollowingStoppedEventTranslator(IGetTraderAccountService getTraderAccountService, IBlotterRoiListTranslator blotterRoiListTranslator)
            : base(getTraderAccountService, blotterRoiListTranslator, ProtoBlotterItemType.CopyFollowingStopped, BlotterItemType.CopyFollowingStopped)
        {
        }
    }
}
