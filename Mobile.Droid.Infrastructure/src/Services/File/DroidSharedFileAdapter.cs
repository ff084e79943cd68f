/*
 * Presents a file that was shared into the app by URI as a shared-file source that is always
 * available. Reading happens synchronously through the attachment reader, and the result is
 * wrapped in a completed task.
 */
using System;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Async;
using Mobile.Domain.Chat.Attachments;
using Mobile.Domain.Services.Files;

namespace Mobile.Droid.Infrastructure.Services.File
{
    public class DroidSharedFileAdapter : AsyncInitializationObject, ISharedFileAdapter
    {
        private readonly ISharedAttachmentReader _sharedAttachmentReader;
        private readonly string _uri;

        public DroidSharedFileAdapter(string uri, ISharedAttachmentReader sharedAttachmentReader)
        {
            _uri = uri;
            _sharedAttachmentReader = sharedAttachmentReader;
        }
        
        public bool IsAvailable => true;

        /// <summary>
        /// The token is not consulted. An exception from GetFile is thrown directly to the caller
        /// instead of through the returned task.
        /// </summary>
        public Task<IFile> GetAsync(IPublicCancellationToken e)
        {
            return Task.FromResult(_sharedAttachmentReader.GetFile(_uri));
        }

        public event Action? PermissionRequestFailed;
    }
}
