/*
 * Tracks chat attachment upload and download states in memory and resolves one status per
 * attachment for display. GetStatus checks the upload state first, then the download state. Only
 * when neither maps to a status does it look for the file in storage, giving Downloaded or
 * ReadyToDownload. Both Update methods overwrite the stored state for the id and raise Changed
 * with it, and Refresh raises Changed alone so listeners query again.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Chat.Attachments;
using Mobile.Domain.Chat.Attachments.Extensions;
using Mobile.ViewModels.Apps.ChatApp.Attachments;

namespace Mobile.Infrastructure.CId.Chat
{
    [Export(typeof(IChatAttachmentStatusProvider), typeof(IChatAttachmentStatusUpdater))]
    public class ChatAttachmentStatusService : IChatAttachmentStatusProvider, IChatAttachmentStatusUpdater
    {
        private readonly IChatAttachmentFileNameProvider _chatAttachmentFileNameProvider;
        private readonly IChatAttachmentStorage _chatAttachmentStorage;
        /// <summary>
        /// Keyed by attachment id; later updates overwrite entries, and nothing in this class
        /// removes them.
        /// </summary>
        private readonly IDictionary<long, AttachmentDownloadingStatus> _downloadingFilesStatuses = new Dictionary<long, AttachmentDownloadingStatus>();
        private readonly IDictionary<long, AttachmentUploadingStatus> _uploadingFilesStatuses = new Dictionary<long, AttachmentUploadingStatus>();

        public ChatAttachmentStatusService
        (
            IChatAttachmentStorage chatAttachmentStorage,
            IChatAttachmentFileNameProvider chatAttachmentFileNameProvider
        )
        {
            _chatAttachmentStorage = chatAttachmentStorage;
            _chatAttachmentFileNameProvider = chatAttachmentFileNameProvider;
        }
        
        /// <summary>
        /// For example, an id whose stored upload state maps to a status returns that status even
        /// when the file already exists in storage. The file name from the name provider is only
        /// built for the final storage check.
        /// </summary>
        public AttachmentStatus GetStatus(long attachmentId, string attachmentName)
        {
            AttachmentStatus? uploadStatus = GetAttachmentUploadingStatus(attachmentId).ToAttachmentStatus();
            if (uploadStatus.HasValue)
            {
                return uploadStatus.Value;
            }
            
            AttachmentStatus? downloadingStatus = GetAttachmentDownloadingStatus(attachmentId).ToAttachmentStatus();
            if (downloadingStatus.HasValue)
            {
                return downloadingStatus.Value;
            }

            string fileName = _chatAttachmentFileNameProvider.GetFileName(attachmentId, attachmentName);
            if (!_chatAttachmentStorage.FileExists(fileName))
            {
                return AttachmentStatus.ReadyToDownload;
            }

            return AttachmentStatus.Downloaded;
        }

        public event Action<long> Changed;
        
        public void UpdateUploadingStatus(long fileId, AttachmentUploadingStatus attachmentUploadingStatus)
        {
            _uploadingFilesStatuses[fileId] = attachmentUploadingStatus;
            Changed.Raise(fileId);
        }

        public void UpdateDownloadingStatus(long fileId, AttachmentDownloadingStatus attachmentDownloadingStatus)
        {
            _downloadingFilesStatuses[fileId] = attachmentDownloadingStatus;
            Changed.Raise(fileId);
        }

        /// <summary>
        /// Stores nothing; listeners of Changed call GetStatus again, which rereads the storage on
        /// each call.
        /// </summary>
        public void Refresh(long fileId)
        {
            Changed.Raise(fileId);
        }

        /// <summary>
        /// An id with no entry gives None, which GetStatus passes to ToAttachmentStatus like any
        /// stored value.
        /// </summary>
        private AttachmentUploadingStatus GetAttachmentUploadingStatus(long fileId)
        {
            if (_uploadingFilesStatuses.ContainsKey(fileId))
            {
                return _uploadingFilesStatuses[fileId];
            }
            
            return AttachmentUploadingStatus.None;
        }
        
        private AttachmentDownloadingStatus GetAttachmentDownloadingStatus(long fileId)
        {
            if (_downloadingFilesStatuses.ContainsKey(fileId))
            {
                return _downloadingFilesStatuses[fileId];
            }

            return AttachmentDownloadingStatus.None;
        }
    }
}
