/*
 * Contract for sharing an Android Bitmap; callers await the returned Task.
 */
using System.Threading.Tasks;
using Android.Graphics;

namespace Mobile.Droid.miriNex.Services.Sharing
{
    public interface IDroidImageSharingService
    {
        Task ShareImage(Bitmap image);
    }
}
