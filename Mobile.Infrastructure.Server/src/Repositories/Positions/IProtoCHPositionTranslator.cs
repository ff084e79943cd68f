/*
 * Contract for turning one ProtoCHPosition server message into a domain ICIdPosition.
 */
using Core.Protobuf.JavaMirror.Messages;
using Mobile.Domain.Copy.Positions;

namespace Mobile.Infrastructure.Server.Repositories.Positions
{
    public interface IProtoCHPositionTranslator
    {
        ICIdPosition Translate(ProtoCHPosition protoPosition);
    }
}
