/*
 * Maps each server blotter item type to the one payload translator that handles it, and converts
 * lists of item types between server and domain form. The constructor builds a fixed list of
 * translators and passes them the repositories and helper translators they need. GetTranslator
 * does a linear search by ProtoItemType and logs a warning on a miss. The two list conversions use
 * that list in opposite directions, and both remove duplicate results. One server type gives one
 * translator, but one domain type can be matched by several translators, so ToProtoTypes can
 * return more entries than it was given.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Protobuf.Blotter;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Repositories.Account;
using Mobile.Domain.Symbols;
using Mobile.Infrastructure.Blotter.Translators.BrokerMessages;
using Mobile.Infrastructure.Blotter.Translators.Copy;
using Mobile.Infrastructure.Blotter.Translators.News;
using Mobile.Infrastructure.Blotter.Translators.Trade;
using Mobile.Infrastructure.Server.Trading.Signals.TradingCentral;
using Mobile.Infrastructure.Translators;
using Mobile.Infrastructure.Server.Translators;

namespace Mobile.Infrastructure.Blotter.Translators
{
    [Export(ExternallyControlled = true, Tag = TagValue.Blotter, ImplementsInterface = typeof(IBlotterTranslatorsMap))]
    public sealed class BlotterTranslatorsMap : IBlotterTranslatorsMap
    {
        /// <summary>
        /// The logger is static and shared by every instance, so warnings from all instances appear
        /// under the same class name.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(BlotterTranslatorsMap));
        /// <summary>
        /// Built once in the constructor and never changed afterwards, so lookups always see the
        /// same set. Every ProtoItemType in it must be unique, because GetTranslator uses
        /// SingleOrDefault and throws InvalidOperationException if two entries match.
        /// </summary>
        private readonly IBlotterPayloadTranslator[] _translatorsCopy;

        public BlotterTranslatorsMap(ISymbolRepository symbolRepository,
                                     IAutochartistTranslator autochartistTranslator,
                                     ITradingCentralTargetsTranslator tradingCentralTargetsTranslator,
                                     INewsTranslator newsTranslator,
                                     ILoginableLinkedAccountRepository loginableLinkedAccountRepository,
                                     IGetTraderAccountService getTraderAccountService,
                                     IBlotterRoiListTranslator blotterRoiListTranslator,
                                     IProtoProviderItemTranslator protoProviderItemTranslator)
        {

            // Adding a server item type takes a new entry here. Until one exists, GetTranslator
            // returns null for that type, and ToProtoTypes never produces it.
            _translatorsCopy = new IBlotterPayloadTranslator[]
            {
                new BlotterAccountCreatedEventTranslator(),
                new BlotterAutochartistEventTranslator(autochartistTranslator, symbolRepository),
                new BlotterCryptoNewsItemTranslator(),
                new BlotterEconomicNewsItemTranslator(),
                new BlotterTargetBlotterItemTranslator(tradingCentralTargetsTranslator, symbolRepository),
                new BlotterEconomicCalendarEventTranslator(newsTranslator),
                new BlotterLoginEventTranslator(),
                new BlotterPositionModifiedVolumeIncreasedEventTranslator(loginableLinkedAccountRepository),
                new BlotterPositionModifiedVolumeDecreasedEventTranslator(loginableLinkedAccountRepository),
                new BlotterPositionModifiedReversedEventTranslator(loginableLinkedAccountRepository),
                new BlotterPositionModifiedByStopOutEventTranslator(loginableLinkedAccountRepository),
                new BlotterDepositEventTranslator(loginableLinkedAccountRepository),
                new BlotterWithdrawalEventTranslator(loginableLinkedAccountRepository),
                new BlotterPositionClosedByUserEventTranslator(loginableLinkedAccountRepository),
                new BlotterPositionClosedByStopOutEventTranslator(loginableLinkedAccountRepository),
                new BlotterPositionClosedByProtectionEventTranslator(loginableLinkedAccountRepository),
                new BlotterCopyReceivedCommissionsEventTranslator(getTraderAccountService),
                new BlotterCopyPaidCommissionsEventTranslator(getTraderAccountService),
                new BlotterCopyFollowingStartedEventTranslator(getTraderAccountService, blotterRoiListTranslator),
                new BlotterCopyFollowingStoppedEventTranslator(getTraderAccountService, blotterRoiListTranslator),
                new BlotterCopyFollowingCreatedEventTranslator(getTraderAccountService),
                new BlotterCopyFollowingStrategyProviderRemovedEventTranslator(getTraderAccountService, blotterRoiListTranslator),
                new BlotterCopyFollowingStrategyProviderResumedEventTranslator(getTraderAccountService, blotterRoiListTranslator),
                new BlotterCopyFollowingStrategyProviderStoppedEventTranslator(getTraderAccountService, blotterRoiListTranslator),
                new BlotterCopyFollowerAddedFundsEventTranslator(loginableLinkedAccountRepository, blotterRoiListTranslator),
                new BlotterCopyFollowerCreatedCopyingEventTranslator(loginableLinkedAccountRepository, blotterRoiListTranslator),
                new BlotterCopyFollowerStartedCopyingEventTranslator(loginableLinkedAccountRepository, blotterRoiListTranslator),
                new BlotterCopyFollowerStoppedCopyingEventTranslator(loginableLinkedAccountRepository, blotterRoiListTranslator),
                new BlotterCopyFollowerWithdrewFundsEventTranslator(loginableLinkedAccountRepository, blotterRoiListTranslator),
                new BlotterCopyStrategyProviderChangedEventTranslator(loginableLinkedAccountRepository, protoProviderItemTranslator),
                new BlotterCopyStrategyProviderCreatedEventTranslator(loginableLinkedAccountRepository, protoProviderItemTranslator),
                new BlotterCopyStrategyProviderRemovedEventTranslator(loginableLinkedAccountRepository, protoProviderItemTranslator),
                new BlotterCopyStrategyProviderStartedEventTranslator(loginableLinkedAccountRepository, protoProviderItemTranslator),
                new BlotterCopyStrategyProviderStoppedEventTranslator(loginableLinkedAccountRepository, protoProviderItemTranslator),
                new BlotterMarketOrderFilledEventTranslator(loginableLinkedAccountRepository),
                new BlotterPendingOrderFilledEventTranslator(loginableLinkedAccountRepository),
                new BlotterOrderRejectedEventTranslator(loginableLinkedAccountRepository),
                new BlotterBrokerMessageEventTranslator(symbolRepository),
            };
        }

        public IBlotterPayloadTranslator GetTranslator(ProtoBlotterItemType protoBlotterItemType)
        {
            // A linear scan over the whole array on each call. A match on no entry gives null, a
            // match on two entries throws.
            IBlotterPayloadTranslator result = _translatorsCopy.SingleOrDefault(x => x.ProtoItemType == protoBlotterItemType);

            // A type with no translator is not treated as an error here. The warning is logged and
            // null goes back to the caller, which must handle it.
            if (result == null)
            {
                _logger.Warn($"Unknown {nameof(ProtoBlotterItemType)}: {protoBlotterItemType}");
            }

            return result;
        }

        /// <summary>
        /// Example: [PAYMENT_WITHDRAWAL, an unmapped type] gives [PaymentWithdrawal]. The unmapped
        /// type logs a warning in GetTranslator and adds nothing. Domain types shared by several
        /// translators appear only once, in order of first occurrence.
        /// </summary>
        public IReadOnlyList<BlotterItemType> ToDomainTypes(IEnumerable<ProtoBlotterItemType> protoBlotterItemTypes)
        {
            // GetTranslator can return null, so ExceptNull runs before DomainItemTypes is read.
            return protoBlotterItemTypes
                .Select(GetTranslator)
                .ExceptNull()
                .SelectMany(translator => translator.DomainItemTypes)
                .Distinct()
                .ToArray();
        }

        /// <summary>
        /// Returns null, after the warning from GetTranslator, when the type has no translator.
        /// </summary>
        public System.Type GetProtoPayloadType(ProtoBlotterItemType protoBlotterItemType)
        {
            return GetTranslator(protoBlotterItemType)?.ProtoPayloadType;
        }

        public IReadOnlyList<ProtoBlotterItemType> ToProtoTypes(IEnumerable<BlotterItemType> domainBlotterItemTypes)
        {
            return domainBlotterItemTypes
                .SelectMany(GetProtoTypesFromTranslators)
                .Distinct()
                .ToArray();
        }

        /// <summary>
        /// Finds every translator whose DomainItemTypes contains the type, so a domain type can map
        /// to zero, one or many server types.
        /// </summary>
        private IEnumerable<ProtoBlotterItemType> GetProtoTypesFromTranslators(BlotterItemType blotterItemType)
        {
            // ToArray is needed so the emptiness check and the returned sequence both use the same
            // single scan.
            IBlotterPayloadTranslator[] translators = _translatorsCopy
                .Where(x => x.DomainItemTypes.Contains(blotterItemType))
                .ToArray();

            // No match is not an error: the warning is logged and an empty sequence is returned,
            // so that domain type adds nothing to the result.
            if (translators.IsEmpty())
            {
                _logger.Warn($"No translators for {nameof(BlotterItemType)}: [{blotterItemType}]");
            }

            return translators.Select(t => t.ProtoItemType);
        }
    }
}
