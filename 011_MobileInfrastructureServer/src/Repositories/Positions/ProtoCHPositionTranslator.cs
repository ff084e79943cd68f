using Core.Protobuf.JavaMirror.Messages;
using Mobile.Domain.Copy.Positions;

namespace Mobile.Infrastructure.Server.Repositories.Positions
{
    /// <summary>
    /// One copy position per listed server position; neither side carries fields yet, so there
    /// is nothing more to carry over.
    /// </summary>
    public sealed class ProtoCHPositionTranslator : IProtoCHPositionTranslator
    {
        public ICIdPosition Translate(ProtoCHPosition protoPosition)
        {
            return new CIdPosition();
        }
    }
}
