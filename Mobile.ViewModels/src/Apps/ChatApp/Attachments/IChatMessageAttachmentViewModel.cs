/*
 * Bindable view model for an attachment on a chat message. It exposes the name and info text, a
 * progress percentage, an async command, a thread-safe nullable status and an image preview view
 * model.
 */
using System;
using System.ComponentModel;
using Mobile.Domain.Chat.Attachments;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.ChatApp.Attachments
{
    public interface IChatMessageAttachmentViewModel : IViewModel, INotifyPropertyChanged, IDisposable
    {
        string Name { get; }
        string Info { get; }

        /// <summary>
        /// Progress is nullable, so having no progress value stays distinct from 0 percent.
        /// </summary>
        int? ProgressInPercent { get; }
        IAsyncMobileCommand AttachmentCommand { get; }

        IThreadSafeValueSourceViewModel<AttachmentStatus?> Status { get; }
        IChatMessageAttachmentImagePreviewViewModel ImagePreviewViewModel { get; }
    }
}
