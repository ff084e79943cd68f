/*
 * Marker interface that gives the chat attachment command its own type.
 */
using Mobile.ViewModels.Apps.ChatApp.Attachments;
using Core.Binding.Core;

namespace Mobile.ViewModels.Apps.ChatApp.Attachments
{
    public interface IChatAttachmentCommand : IMobileCommand
    {
    }
}
