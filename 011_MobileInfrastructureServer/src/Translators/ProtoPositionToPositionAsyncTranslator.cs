using System.Threading.Tasks;
using Core.Protobuf.Server.Common;
using Core.Tools.Cancellation;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trading.Positions;

namespace Mobile.Infrastructure.Server.Translators
{
    /// <summary>
    /// Loads the position's symbol, then translates the position with it.
    /// </summary>
    public sealed class ProtoPositionToPositionAsyncTranslator : IProtoPositionToPositionAsyncTranslator
    {
        private readonly ISymbolRepository _symbolRepository;
        private readonly IProtoPositionToPositionTranslator _translator;

        public ProtoPositionToPositionAsyncTranslator(ISymbolRepository symbolRepository, IProtoPositionToPositionTranslator translator)
        {
            _symbolRepository = symbolRepository;
            _translator = translator;
        }

        public async Task<Position> TranslateAsync(ProtoPosition protoPosition, IPublicCancellationToken cancellationToken)
        {
            var result = await _symbolRepository.GetSymbolModelById(protoPosition.SymbolId, cancellationToken);
            if (result == null || !result.Succeed || result.SymbolModel == null)
                return null;

            return _translator.Translate(protoPosition, result.SymbolModel);
        }
    }
}
