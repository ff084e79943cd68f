/*
 * Builds an AutochartistBlotterItem from a blotter item whose payload is an Autochartist message.
 * The item pairs the payload, converted by the injected IAutochartistTranslator, with a symbol
 * looked up in the symbol repository by the payload's symbol alias. The method is asynchronous
 * because the repository must first report ready and the lookup itself is awaited.
 */
using System.Threading.Tasks;
using Mobile.Domain.Autochartist;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Extensions;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Promises;
using Mobile.Infrastructure.Translators;
using Core.Protobuf.Blotter;
using Core.Protobuf.CId.Messages;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Time;

namespace Mobile.Infrastructure.Blotter.Translators
{
    public class BlotterAutochartistEventTranslator : BlotterPayloadTranslatorBase<ProtoCIDAutochartist>
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(BlotterAutochartistEventTranslator));
        private readonly IAutochartistTranslator _autochartistTranslator;
        private readonly ISymbolRepository _symbolRepository;

        public override ProtoBlotterItemType ProtoItemType { get; } = ProtoBlotterItemType.AutochartistItem;

        public override BlotterItemType[] DomainItemTypes { get; } = { AutochartistBlotterItem.BlotterItemType };

        public BlotterAutochartistEventTranslator(IAutochartistTranslator autochartistTranslator,
                                                  ISymbolRepository symbolRepository)
        {
            _autochartistTranslator = autochartistTranslator;
            _symbolRepository = symbolRepository;
        }

        protected override async Task<IBlotterItem> TranslateAsync(ProtoBlotterItem protoBlotterItem, ProtoCIDAutochartist payload, IPublicCancellationToken cancellationToken)
        {
            // The symbol lookup is awaited first, so the translated payload and the symbol are
            // both in hand when the item is built.
            var symbol = await GetSymbolAsync(payload.Symbol, cancellationToken);
            var autochartist = _autochartistTranslator.ToDomain(payload);
            return new AutochartistBlotterItem(
                protoBlotterItem.ItemId,
                UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoBlotterItem.UtcItemTimestamp),
                protoBlotterItem.ItemType.ToString(),
                symbol,
                autochartist);
        }

        /// <summary>
        /// Waits for ReadyAsync before querying, so the alias lookup only runs once the repository
        /// signals it is ready. A failed lookup does not stop translation. It only logs a warning,
        /// and the item is still built with whatever SymbolModel the failed result carries.
        /// </summary>
        private async Task<ISymbol> GetSymbolAsync(string autochartistAlias, IPublicCancellationToken cancellationToken)
        {
            await _symbolRepository.ReadyAsync(cancellationToken);
            GetSymbolModelPromiseResult symbolConfiguration =
                await _symbolRepository.GetSymbolByAutochartistAlias(autochartistAlias, cancellationToken);
            // Succeed is false when no symbol matches the alias, so the warning names the alias to
            // make the gap traceable.
            if (!symbolConfiguration.Succeed)
            {
                _logger.Warn($"Cannot find autochartist symbol {autochartistAlias}");
            }
            return symbolConfiguration.SymbolModel;
        }
    }
}
