using System;
using Core.Container;
using Core.Tools.Cancellation;
using Mobile.Domain.Services.Files;
using Mobile.ViewModels.Apps.ChatApp.Attachments;
using Mobile.ViewModels.Apps.ChatApp.Attachments.AttachmentHandler;
using Mobile.ViewModels.Services.Files;
using Mobile.ViewModels.Services.Files.Compressors;
using Core.Binding.Core;

namespace Mobile.ViewModels.Apps.ChatApp.Attachments
{
    public interface IChatAttachmentCommand : IMobileCommand
    {
    }
}
