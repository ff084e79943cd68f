/*
 * Task-based request sending with a response typed as TResponse, a reference type, cancellable by
 * token.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Mobile.Domain.Connection.Tasks
{
    public interface IRequestAsTaskSender
    {
        Task<RequestResult<TResponse>> SendRequestAsTask<TResponse>(object request, CancellationToken cancellationToken)
            where TResponse : class;
    }
}
