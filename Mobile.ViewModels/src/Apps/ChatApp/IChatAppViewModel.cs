/*
 * Contract of the chat app page. It has dynamic menus, no back stack, no trade tabs below and
 * Android back-press handling. It exposes the messages in a UI-thread collection, the loading
 * status, attachment flags with a draft attachment view model, whether a message is being sent,
 * and the editable draft text. It also has commands to send, to pick an attachment source and to
 * discard the attachment.
 */
using Core.Binding.Core;
using Mobile.ViewModels.Apps.ChatApp.Attachments;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.Progress;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Apps.ChatApp
{
    public interface IChatAppViewModel :
        IAppViewModelWithDynamicMenus,
        IPageViewModelWithoutBackStack,
        IPageViewModelWithoutTradeTabsBelow,
        IDroidSpecificCustomBackPressedHandlerViewModel
    {
        UIThreadCollection<IChatMessageViewModel> Messages { get; }
        ILoadingStatusViewModel LoadingStatusViewModel { get; }
        bool IsAttachFileVisible { get; }
        bool IsAttachmentProcessing { get; }
        IChatDraftAttachmentViewModel AttachmentViewModel { get; }
        bool IsSendingMessage { get; }
        IMobileCommand SendMessageCommand { get; }
        IMobileCommand ShowAttachmentSourcePickerCommand { get; }
        IMobileCommand DiscardAttachmentCommand { get; }
        string DraftMessage { get; set; }

        /// <summary>
        /// IndexToScroll is nullable, so having no index stays distinct from index 0, whereas
        /// LastShownItemIndex below can be written from outside.
        /// </summary>
        int? IndexToScroll { get; }
        int LastShownItemIndex { get; set; }
    }
}
