/*
 * Maps the copy-following-started proto type to its domain type and passes a ROI translator, so
 * the following base translates the payload's ROI points.
 */
using Core.Protobuf.Blotter;
using Mobile.Domain.Blotter.Events;

namespace Mobile.Infrastructure.Blotter.Translators.Copy
{
    public sealed class BlotterCopyFollowingStartedEventTranslator : BlotterCopyFollowingEventTranslatorBase
    {
        public BlotterCopyFollowingStartedEventTranslator(IGetTraderAccountService getTraderAccountService, IBlotterRoiListTranslator blotterRoiListTranslator)
            : base(getTraderAccountService, blotterRoiListTranslator, ProtoBlotterItemType.CopyFollowingStarted, BlotterItemType.CopyFollowingStarted)
        {
        }
    }
}
