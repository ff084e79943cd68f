/*
 * Converts many protobuf followers into domain followers asynchronously with a cancellation token,
 * and reports readiness as an IReadyStatusProvider.
 */
using Core.Protobuf.JavaMirror.Messages;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Copy.Followers;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Translators
{
    public interface IFollowerMultiTranslator : IReadyStatusProvider
    {

        Task<IEnumerable<IFollower>> ToDomainAsync(IEnumerable<ProtoJMFollower> protoFollowers, CancellationToken cancellationToken);
    }
}
