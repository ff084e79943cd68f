/*
 * Takes or picks a photo through IPhotoPluginWrapper and returns it as an in-memory File holding
 * its name and bytes. Both paths must run on the UI thread and ignore their cancellation token.
 * Any failure comes back as a null result instead of an exception. A denied permission also raises
 * the matching PermissionRequestFailed event so the UI can react. The wrapper itself is set up
 * during the AsyncInitializationObject initialization.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Async;
using Mobile.Domain.Extensions;
using Mobile.Domain.Services.Files;
using Mobile.ViewModels.Services.Files;

namespace Mobile.Infrastructure.Services.Photo
{
    [Export(typeof(IPhotoService))]
    public class PhotoService : AsyncInitializationObject, IPhotoService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(PhotoService));

        private readonly IPhotoPluginWrapper _photoPluginWrapper;

        public PhotoService(IPhotoPluginWrapper photoPluginWrapper)
        {
            _photoPluginWrapper = photoPluginWrapper;
        }

        public bool IsTakePhotoAvailable => _photoPluginWrapper.IsTakePhotoAvailable;

        public bool IsPickPhotoAvailable => _photoPluginWrapper.IsPickPhotoAvailable;

        public event Action TakePhotoPermissionRequestFailed;
        public event Action PickPhotoPermissionRequestFailed;

        public async Task<IFile> TakePhotoAsync(IPublicCancellationToken _)
        {
            ThreadAssert.IsUI();

            try
            {
                // A null wrapper, as when the user cancels, is accepted by using and becomes a
                // null file in MakeFile. The wrapper is disposed only after MakeFile has copied
                // the data out.
                using var photoFileWrapper = await _photoPluginWrapper.TakePhotoAsync();
                var file = await MakeFile(photoFileWrapper);
                return file;
            }
            catch (PhotoPluginPermissionException exception)
            {
                // Only a permission failure raises TakePhotoPermissionRequestFailed; the other two
                // branches log and return null without notifying anyone.
                _logger.Warn(exception);
                TakePhotoPermissionRequestFailed.Raise();
                return null;
            }
            catch (InvalidOperationException exception)
            {
                _logger.Warn(exception);
                return null;
            }
            catch (Exception ex)
            {
                // Unexpected exceptions are logged at Info level, followed by a separate DevError
                // line, and are not rethrown.
                _logger.Info(ex);
                _logger.DevError("Exception was handled in TakePhotoAsync method.");
                return null;
            }
        }

        /// <summary>
        /// Mirrors TakePhotoAsync, but raises PickPhotoPermissionRequestFailed when the permission
        /// is denied.
        /// </summary>
        public async Task<IFile> PickPhotoAsync(IPublicCancellationToken _)
        {
            ThreadAssert.IsUI();

            try
            {
                using var photoFileWrapper = await _photoPluginWrapper.PickPhotoAsync();
                var file = await MakeFile(photoFileWrapper);
                return file;
            }
            catch (PhotoPluginPermissionException exception)
            {
                _logger.Warn(exception);
                PickPhotoPermissionRequestFailed.Raise();
                return null;
            }
            catch (InvalidOperationException exception)
            {
                _logger.Warn(exception);
                return null;
            }
            catch (Exception ex)
            {
                _logger.Info(ex);
                _logger.DevError("Exception was handled in PickPhotoAsync method.");
                return null;
            }
        }

        protected override async Task InitializeAsync(IPublicCancellationToken cancellationToken)
        {
            ThreadAssert.IsUI();
            
            await base.InitializeAsync(cancellationToken);
            // The bool result of the plugin's Initialize is ignored. The wait on its task starts
            // only after base initialization has finished and goes through
            // ContinueInBackgroundWhenCancelled with the caller's token.
            var initializationTask = _photoPluginWrapper.Initialize();
            await initializationTask.ContinueInBackgroundWhenCancelled(cancellationToken);
        }

        /// <summary>
        /// Reads the whole stream into memory, so the returned File holds all the bytes and no open
        /// stream. The file stream is disposed here, before the caller disposes the wrapper.
        /// </summary>
        private static async Task<IFile> MakeFile(IPhotoFileWrapper file)
        {
            if (file == null)
            {
                return null;
            }
            
            using var memoryStream = new MemoryStream();
            await using var fileStream = await file.OpenReadAsync();
            await fileStream.CopyToAsync(memoryStream);
            return new Mobile.Domain.Services.Files.File(file.Name, memoryStream.ToArray());
        }
    }
}
