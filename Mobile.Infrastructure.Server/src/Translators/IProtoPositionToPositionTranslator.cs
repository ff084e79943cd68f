/*
 * Contract for building a domain Position from a position message, given a symbol the caller has
 * already resolved.
 */
using Core.Protobuf.Server.Common;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trading.Positions;

namespace Mobile.Infrastructure.Server.Translators
{
    public interface IProtoPositionToPositionTranslator
    {
        Position Translate(ProtoPosition protoPosition, ISymbol symbol);
    }
}
