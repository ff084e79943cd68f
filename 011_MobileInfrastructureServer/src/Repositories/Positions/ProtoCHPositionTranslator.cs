using Core.Protobuf.JavaMirror.Messages;
using Mobile.Domain.Copy.Positions;

namespace Mobile.Infrastructure.Server.Repositories.Positions
{
    /// <summary>
    /// One copy position per listed server position; the server message carries no fields yet, so
    /// the position keeps its default values.
    /// </summary>
    public sealed class ProtoCHPositionTranslator : IProtoCHPositionTranslator
    {
        public ICIdPosition Translate(ProtoCHPosition protoPosition)
        {
            return new CIdPosition();
        }
    }
}
