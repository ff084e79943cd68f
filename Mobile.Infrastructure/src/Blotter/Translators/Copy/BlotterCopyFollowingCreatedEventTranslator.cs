/*
 * Maps the copy-following-created proto type to its domain type and passes no ROI translator, so
 * the following base always gives these items an empty ROI list.
 */
using Core.Protobuf.Blotter;
using Mobile.Domain.Blotter.Events;

namespace Mobile.Infrastructure.Blotter.Translators.Copy
{
    public sealed class BlotterCopyFollowingCreatedEventTranslator : BlotterCopyFollowingEventTranslatorBase
    {
        public BlotterCopyFollowingCreatedEventTranslator(IGetTraderAccountService getTraderAccountService)
            : base(getTraderAccountService, null, ProtoBlotterItemType.CopyFollowingCreated, BlotterItemType.CopyFollowingCreated)
        {
        }
    }
}
