/*
 * Resolves a position's symbol by id and returns null when the lookup result is null, failed or
 * lacks a symbol model. Otherwise it waits for the deposit asset provider and then delegates to
 * the injected synchronous translator. Because the symbol check comes first, a missing symbol
 * returns without waiting for the deposit asset.
 */
using System.Threading.Tasks;
using Core.Protobuf.Server.Common;
using Core.Tools.Cancellation;
using Mobile.Domain.Assets.DepositAsset;
using Mobile.Domain.Extensions;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trading.Positions;

namespace Mobile.Infrastructure.Server.Translators
{
    /// <summary>
    /// Loads the position's symbol, then translates the position with it once the deposit asset is known (its
    /// profits are exchanged to it).
    /// </summary>
    public sealed class ProtoPositionToPositionAsyncTranslator : IProtoPositionToPositionAsyncTranslator
    {
        private readonly ISymbolRepository _symbolRepository;
        private readonly IProtoPositionToPositionTranslator _translator;
        private readonly IDepositAssetProvider _depositAssetProvider;

        public ProtoPositionToPositionAsyncTranslator(ISymbolRepository symbolRepository, IProtoPositionToPositionTranslator translator,
            IDepositAssetProvider depositAssetProvider)
        {
            _symbolRepository = symbolRepository;
            _translator = translator;
            _depositAssetProvider = depositAssetProvider;
        }

        public async Task<Position> TranslateAsync(ProtoPosition protoPosition, IPublicCancellationToken cancellationToken)
        {
            var result = await _symbolRepository.GetSymbolModelById(protoPosition.SymbolId, cancellationToken);
            if (result == null || !result.Succeed || result.SymbolModel == null)
                return null;

            // Waiting here, between the symbol check and Translate, keeps Translate synchronous.
            // The same cancellation token is passed to both awaits.
            await _depositAssetProvider.ReadyAsync(cancellationToken);
            return _translator.Translate(protoPosition, result.SymbolModel);
        }
    }
}
