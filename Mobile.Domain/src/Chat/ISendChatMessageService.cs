/*
 * Contract for sending a chat text, with or without a file, where each call returns whether the
 * message went out; the contract also reports a ready status.
 */
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Services.Files;

namespace Mobile.Domain.Chat
{
    public interface ISendChatMessageService : IReadyStatusProvider
    {
        /// <summary>Returns whether the message was sent.</summary>
        Task<bool> SendAsync(string message, IPublicCancellationToken cancellationToken);

        Task<bool> SendWithAttachmentAsync(string message, IFile attachment, IPublicCancellationToken cancellationToken);
    }
}
