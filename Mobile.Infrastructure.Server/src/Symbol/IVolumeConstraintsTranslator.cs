/*
 * Reads a symbol's volume constraints from its protobuf description.
 */
using Core.Protobuf.Server.Common;
using Mobile.Domain.Symbols;

namespace Mobile.Infrastructure.Server.Symbol
{
    public interface IVolumeConstraintsTranslator
    {
        VolumeConstraints Translate(ProtoSymbol protoSymbol);
    }
}
