/*
 * Holds a single processing flag and raises IsProcessingChanged only when the value actually
 * changes.
 */
using System;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload
{
    public class KycAttachmentProcessingStatusProvider : IKycAttachmentProcessingStatusProvider
    {
        private bool _isProcessing;

        public bool IsProcessing
        {
            get => _isProcessing;
            set
            {
                // Setting the same value again is ignored, so listeners are not notified when
                // nothing changed.
                if (_isProcessing == value)
                {
                    return;
                }

                _isProcessing = value;
                IsProcessingChanged.Raise();
            }
        }

        public event Action IsProcessingChanged;
    }
}
