/*
 * Shared translation for events about the user's own strategy; each subclass fixes one proto item
 * type and its single domain type. Translation runs in two awaited steps. First the trader account
 * is fetched from the linked-account repository by the payload's login. Then the provider payload
 * and that account go to the provider item translator. Its result becomes the item's event info,
 * next to the id, time, proto type name and domain type.
 */
using System.Threading.Tasks;
using Core.Protobuf.Blotter;
using Core.Tools.Cancellation;
using Core.Tools.Time;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Repositories.Account;

namespace Mobile.Infrastructure.Blotter.Translators.Copy
{
    /// <summary>Events of the user's own strategy.</summary>
    public abstract class BlotterCopyStrategyProviderEventTranslatorBase : BlotterPayloadTranslatorBase<ProtoBlotterCopyStrategyProviderItem>
    {
        private readonly ILoginableLinkedAccountRepository _loginableLinkedAccountRepository;
        private readonly IProtoProviderItemTranslator _protoProviderItemTranslator;

        protected BlotterCopyStrategyProviderEventTranslatorBase(ILoginableLinkedAccountRepository loginableLinkedAccountRepository,
                                                                 IProtoProviderItemTranslator protoProviderItemTranslator,
                                                                 ProtoBlotterItemType protoItemType, BlotterItemType domainItemType)
        {
            _loginableLinkedAccountRepository = loginableLinkedAccountRepository;
            _protoProviderItemTranslator = protoProviderItemTranslator;
            ProtoItemType = protoItemType;
            DomainItemTypes = new[] { domainItemType };
        }

        public override ProtoBlotterItemType ProtoItemType { get; }

        public override BlotterItemType[] DomainItemTypes { get; }

        protected override async Task<IBlotterItem> TranslateAsync(ProtoBlotterItem protoBlotterItem, ProtoBlotterCopyStrategyProviderItem payload, IPublicCancellationToken cancellationToken)
        {
            var traderAccount = await _loginableLinkedAccountRepository.GetTraderAccountAsync(payload.TraderLogin, cancellationToken);
            // The account lookup must finish first because the provider translator takes the
            // account as an input.
            var eventInfo = await _protoProviderItemTranslator.Translate(payload.Provider, traderAccount, cancellationToken);
            // Only the item header comes from the outer proto item; every strategy detail is
            // whatever the provider translator returned.
            return new CopyStrategyBlotterItem(protoBlotterItem.ItemId, protoBlotterItem.UtcItemTimestamp.GetDateTimeFromMilliseconds(),
                protoBlotterItem.ItemType.ToString(), DomainItemTypes[0], eventInfo);
        }
    }
}
