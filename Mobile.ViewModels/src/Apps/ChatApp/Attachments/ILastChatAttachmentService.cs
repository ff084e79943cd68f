/*
 * Holds the last chat attachment file as a settable property with a Changed event, and also
 * reports compressing status through ICompressingStatusProvider.
 */
using System;
using Mobile.Domain.Services.Files;
using Mobile.ViewModels.Services.Files.Compressors;

namespace Mobile.ViewModels.Apps.ChatApp.Attachments
{
    public interface ILastChatAttachmentService : ICompressingStatusProvider
    {
        IFile LastAttachment { get; set; }

        event Action Changed;
    }
}
