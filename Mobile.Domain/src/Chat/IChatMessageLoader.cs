using System;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;

namespace Mobile.Domain.Chat
{
    public interface IChatMessageLoader : IReadyStatusProvider
    {
        bool IsLoadingMore { get; }

        /// <summary>Raised for a message pushed by the server, new or changed.</summary>
        event Action<IChatMessage> AddedOrUpdated;

        /// <summary>Null when the request failed.</summary>
        Task<IChatMessage[]> LoadLastMessages(IPublicCancellationToken cancellationToken);

        /// <summary>Messages older than the given one; null when the request failed.</summary>
        Task<IChatMessage[]> LoadMore(long lastMessageId, IPublicCancellationToken cancellationToken);
    }
}
