/*
 * Takes an activity's result: its request code, result code and returned intent.
 */
using Android.App;
using Android.Content;

namespace Mobile.Droid.miriNex.Infrastructure.ActivityResultsHandling
{
    public interface IActivityResultsHandler
    {
        void OnActivityResult(int requestCode, Result resultCode, Intent intent);
    }
}
