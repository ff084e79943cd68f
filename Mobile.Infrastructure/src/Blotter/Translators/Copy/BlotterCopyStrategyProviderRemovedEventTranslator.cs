/*
 * Maps the copy-strategy-provider-removed proto type to its domain type; the strategy provider
 * base looks up the trader account and has the provider item translator build the event details.
 */
using Core.Protobuf.Blotter;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Repositories.Account;

namespace Mobile.Infrastructure.Blotter.Translators.Copy
{
    public sealed class BlotterCopyStrategyProviderRemovedEventTranslator : BlotterCopyStrategyProviderEventTranslatorBase
    {
        public BlotterCopyStrategyProviderRemovedEventTranslator(ILoginableLinkedAccountRepository loginableLinkedAccountRepository, IProtoProviderItemTranslator protoProviderItemTranslator)
            : base(loginableLinkedAccountRepository, protoProviderItemTranslator, ProtoBlotterItemType.CopyStrategyProviderRemoved, BlotterItemType.CopyStrategyProviderRemoved)
        {
        }
    }
}
