using System.Threading;
using System.Threading.Tasks;
using Core.Tools.Cancellation;

namespace Mobile.Domain.Connection.Tasks
{
    public static class RequestAsTaskSenderExtensions
    {
        public static Task<RequestResult<TResponse>> SendRequestAsTask<TResponse>(this IRequestAsTaskSender sender, object request, IPublicCancellationToken cancellationToken)
            where TResponse : class
        {
            return sender.SendRequestAsTask<TResponse>(request, cancellationToken?.SystemThreadingToken ?? CancellationToken.None);
        }
    }
}
