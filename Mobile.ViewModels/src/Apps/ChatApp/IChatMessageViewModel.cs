/*
 * A bindable, disposable view model for one chat message, exposing the domain message, its
 * creation timestamp and its attachment view model.
 */
using System;
using System.ComponentModel;
using Mobile.Domain.Chat;
using Mobile.ViewModels.Apps.ChatApp.Attachments;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.ChatApp
{
    public interface IChatMessageViewModel : IViewModel, INotifyPropertyChanged, IDisposable
    {
        IChatMessage Message { get; }

        DateTime CreateTimestamp { get; }

        IChatMessageAttachmentViewModel AttachmentViewModel { get; }
    }
}
