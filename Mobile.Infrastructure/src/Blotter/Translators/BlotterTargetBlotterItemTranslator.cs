/*
 * Turns a blotter item carrying a target payload into a domain target item with its resolved
 * symbol. It creates a target from the payload's symbol and term, fills it with the data from the
 * targets translator, and then looks up the symbol by the target's alias. The lookup waits until
 * the symbol repository is ready. A failed lookup only logs a warning and does not stop the
 * translation.
 */
using System.Threading.Tasks;
using Core.Protobuf.Blotter;
using Core.Protobuf.CId.Messages;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Time;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Extensions;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;
using Mobile.Infrastructure.Extensions;
using Mobile.Infrastructure.Server.Trading.Signals.TradingCentral;
using ITradingCentralTarget = Mobile.Domain.Trading.Signals.Common.ITradingCentralTarget;

namespace Mobile.Infrastructure.Blotter.Translators
{
    public class BlotterTargetBlotterItemTranslator : BlotterPayloadTranslatorBase<ProtoCIDTradingCentral>
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("BlotterTargetBlotterItemTranslator");

        private readonly ISymbolRepository _symbolRepository;
        private readonly ITradingCentralTargetsTranslator _tradingCentralTargetsTranslator;

        public BlotterTargetBlotterItemTranslator(ITradingCentralTargetsTranslator tradingCentralTargetsTranslator, ISymbolRepository symbolRepository)
        {
            _tradingCentralTargetsTranslator = tradingCentralTargetsTranslator;
            _symbolRepository = symbolRepository;
        }

        public override ProtoBlotterItemType ProtoItemType { get; } = ProtoBlotterItemType.TypeCidTargetName;
        public override BlotterItemType[] DomainItemTypes { get; } = {TargetBlotterItem.BlotterItemType};

        protected override async Task<IBlotterItem> TranslateAsync(ProtoBlotterItem protoBlotterItem, ProtoCIDTradingCentral payload, IPublicCancellationToken cancellationToken)
        {
            // The target must exist before Update, because the translated data is applied to this
            // instance rather than passed to the item.
            var target = new Domain.Trading.Signals.TradingCentral.TradingCentralTarget(payload.Symbol, payload.Term.ToDomain());
            var targetData = _tradingCentralTargetsTranslator.ToDomain(payload);
            target.Update(targetData);

            // The alias comes from the target built above, not straight from the payload.
            var symbol = await GetSymbolAsync(target.SymbolAlias, cancellationToken);

            // The concrete target is cast to the common interface the item expects. The cast
            // throws if the type does not implement that interface.
            return new TargetBlotterItem(protoBlotterItem.ItemId, protoBlotterItem.UtcItemTimestamp.GetDateTimeFromMilliseconds(), protoBlotterItem.ItemType.ToString(),
                (ITradingCentralTarget) target, symbol);
        }

        private async Task<ISymbol> GetSymbolAsync(string symbolAlias, IPublicCancellationToken cancellationToken)
        {
            // Waiting for readiness prevents a lookup from running against a repository that has
            // not finished loading.
            await _symbolRepository.ReadyAsync(cancellationToken);
            var symbolResult = await _symbolRepository.GetSymbolByTradingCentralAlias(symbolAlias, cancellationToken);
            // SymbolModel is returned even when the lookup did not succeed, so the item may be
            // built without a resolved symbol.
            if (!symbolResult.Succeed)
                _logger.Warn("Cannot find trading central symbol " + symbolAlias);
            return symbolResult.SymbolModel;
        }
    }
}
