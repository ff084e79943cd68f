using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;

namespace Mobile.Domain.Blotter.Filter.Update
{
    public interface IBlotterFilterPartialUpdateService : IReadyStatusProvider
    {
        /// <summary>Returns whether every change of the request was applied.</summary>
        Task<bool> UpdateFilterAsync(IPartialUpdateFilterRequest request, IPublicCancellationToken cancellationToken);
    }
}
