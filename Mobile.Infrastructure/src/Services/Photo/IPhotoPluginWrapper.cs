/*
 * Wraps taking or picking photos: flags for whether each is available, an async Initialize that
 * reports success as a bool, and async calls that return a file wrapper.
 */
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Services.Photo
{
    public interface IPhotoPluginWrapper
    {
        bool IsTakePhotoAvailable { get; }
        bool IsPickPhotoAvailable { get; }

        Task<bool> Initialize();

        Task<IPhotoFileWrapper> TakePhotoAsync();

        Task<IPhotoFileWrapper> PickPhotoAsync();
    }
}
