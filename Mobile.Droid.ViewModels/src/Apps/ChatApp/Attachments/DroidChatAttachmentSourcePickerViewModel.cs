/*
 * Backs a dialog that lets the user attach a photo from the camera, an image from the gallery or a
 * file to a chat. The factory builds each source command from an adapter, a compressor and the
 * Close callback. The camera and image commands share one media compressor, which is created from
 * the last-attachment service. Files go through the dummy compressor instead. Tapping outside the
 * dialog also closes it, and Dispose disposes all four commands.
 */
using Core.Container;
using Core.Binding.Core;
using Mobile.ViewModels.Apps.ChatApp.Attachments;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Files.Adapters;
using Mobile.ViewModels.Services.Files.Compressors;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Droid.ViewModels.Apps.ChatApp.Attachments
{
    public class DroidChatAttachmentSourcePickerViewModel : ViewModel,
        IDroidChatAttachmentSourcePickerViewModel,
        IAnalyticIdProvider
    {
        public IChatAttachmentCommand TakePhotoCommand { get; }
        public IChatAttachmentCommand PickImageCommand { get; }
        public IChatAttachmentCommand PickFileCommand { get; }
        public string AnalyticScreenId => @"DroidChatAttachmentSourcePickerViewModel";
        public IMobileCommand TouchedOutsideCommand { get; }
        public string Title => LocalizedStrings.MobileStrings.AddPhotoCamera;


        private readonly INavigationService _navigationService;

        public DroidChatAttachmentSourcePickerViewModel(
            ITakePhotoAdapter takePhotoAdapter,
            IPickPhotoAdapter pickPhotoAdapter,
            IPickFileAdapter pickFileAdapter,
            IDummyFileCompressor dummyFileCompressor,
            IFactory<ICompressingStatusProvider, IMediaFileCompressor> mediaFileCompressorFactory,
            IChatAttachmentCommandFactory chatAttachmentCommandFactory,
            ILastChatAttachmentService lastChatAttachmentService,
            INavigationService navigationService)
        {
            _navigationService = navigationService;

            // A single compressor instance is created here and shared by both photo commands.
            var mediaFileCompressor = mediaFileCompressorFactory.Create(lastChatAttachmentService);

            // Close is handed to each factory-built command as a callback, so the command can
            // close the dialog itself; when it does so is decided by that command.
            TakePhotoCommand = chatAttachmentCommandFactory.Create(takePhotoAdapter, mediaFileCompressor, Close);
            PickImageCommand = chatAttachmentCommandFactory.Create(pickPhotoAdapter, mediaFileCompressor, Close);
            PickFileCommand = chatAttachmentCommandFactory.Create(pickFileAdapter, dummyFileCompressor, Close);
            TouchedOutsideCommand = new MobileRelayCommand(Close, null, true);
        }

        private void Close()
        {
            // Every command that closes the dialog comes through here, including the outside-tap
            // command.
            _navigationService.TryDisposeAndClose(this);
        }

        public void Dispose()
        {
            TakePhotoCommand.Dispose();
            PickImageCommand.Dispose();
            PickFileCommand.Dispose();
            TouchedOutsideCommand.Dispose();
        }
    }
}
