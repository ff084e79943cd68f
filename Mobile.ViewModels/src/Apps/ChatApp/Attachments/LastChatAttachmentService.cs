/*
 * Shared holder of the latest chat attachment and a processing flag, each with its own change
 * event.
 */
using System;
using Mobile.Domain.Services.Files;

namespace Mobile.ViewModels.Apps.ChatApp.Attachments
{
    public class LastChatAttachmentService : ILastChatAttachmentService
    {
        private IFile _lastAttachment;
        private bool _isProcessing;

        public IFile LastAttachment
        {
            get => _lastAttachment;
            // Raises Changed on every assignment, even when the same file or null is assigned
            // again.
            set
            {
                _lastAttachment = value;
                Changed?.Invoke();
            }
        }

        public bool IsProcessing
        {
            get => _isProcessing;
            set
            {
                // Skipping equal values limits IsProcessingChanged to real transitions.
                if (_isProcessing == value)
                {
                    return;
                }

                _isProcessing = value;
                IsProcessingChanged?.Invoke();
            }
        }

        public event Action Changed;

        public event Action IsProcessingChanged;
    }
}
