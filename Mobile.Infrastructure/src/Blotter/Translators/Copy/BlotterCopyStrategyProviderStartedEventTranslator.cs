/*
 * Maps the copy-strategy-provider-started proto type to its domain type; the strategy provider
 * base looks up the trader account and has the provider item translator build the event details.
 */
using Core.Protobuf.Blotter;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Repositories.Account;

namespace Mobile.Infrastructure.Blotter.Translators.Copy
{
    public sealed class BlotterCopyStrategyProviderStartedEventTranslator : BlotterCopyStrategyProviderEventTranslatorBase
    {
        public BlotterCopyStrategyProviderStartedEventTranslator(ILoginableLinkedAccountRepository loginableLinkedAccountRepository, IProtoProviderItemTranslator protoProviderItemTranslator)
            : base(loginableLinkedAccountRepository, protoProviderItemTranslator, ProtoBlotterItemType.CopyStrategyProviderStarted, BlotterItemType.CopyStrategyProviderStarted)
        {
        }
    }
}
