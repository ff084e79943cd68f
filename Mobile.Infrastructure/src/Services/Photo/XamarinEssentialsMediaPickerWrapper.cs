/*
 * Implements IPhotoPluginWrapper on top of MediaPicker and wraps each chosen photo in a
 * FileResultWrapper. It turns PermissionException into PhotoPluginPermissionException, which
 * PhotoService uses to raise its permission events.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Xamarin.Essentials;

namespace Mobile.Infrastructure.Services.Photo
{
    [Export(typeof(IPhotoPluginWrapper))]
    public class XamarinEssentialsMediaPickerWrapper : IPhotoPluginWrapper
    {
        public bool IsTakePhotoAvailable => MediaPicker.IsCaptureSupported;
        /// <summary>
        /// Picking from the gallery is always reported as available, while capture follows
        /// IsCaptureSupported.
        /// </summary>
        public bool IsPickPhotoAvailable => true;

        /// <summary>
        /// There is nothing to set up, so the task completes at once with true.
        /// </summary>
        public Task<bool> Initialize()
        {
            return Task.FromResult(true);
        }

        public async Task<IPhotoFileWrapper> TakePhotoAsync()
        {
            try
            {
                var file = await MediaPicker.CapturePhotoAsync();
                // A null result, as when the user cancels, becomes a null wrapper.
                return file == null ? null : new FileResultWrapper(file);
            }
            catch (PermissionException exception)
            {
                // Only the message is kept; the original exception is not attached as the inner
                // exception.
                throw new PhotoPluginPermissionException(exception.Message);
            }
        }

        public async Task<IPhotoFileWrapper> PickPhotoAsync()
        {
            try
            {
                var file = await MediaPicker.PickPhotoAsync();
                return file == null ? null : new FileResultWrapper(file);
            }
            catch (PermissionException exception)
            {
                throw new PhotoPluginPermissionException(exception.Message);
            }
        }
    }
}
