/*
 * Async command type for KYC document attachments; adds no members.
 */
using Mobile.ViewModels.Commands.Async;

namespace Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload
{
    public interface IKycAttachmentCommand : IAsyncMobileCommand
    {
    }
}
