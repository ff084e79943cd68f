/*
 * Declares how a server position message becomes a domain position, asynchronously and cancellable
 * through the caller's token, since the symbol may need loading first.
 */
using System.Threading.Tasks;
using Core.Protobuf.Server.Common;
using Core.Tools.Cancellation;
using Mobile.Domain.Trading.Positions;

namespace Mobile.Infrastructure.Server.Translators
{
    public interface IProtoPositionToPositionAsyncTranslator
    {
        /// <summary>Null when the position's symbol cannot be had.</summary>
        Task<Position> TranslateAsync(ProtoPosition protoPosition, IPublicCancellationToken cancellationToken);
    }
}
