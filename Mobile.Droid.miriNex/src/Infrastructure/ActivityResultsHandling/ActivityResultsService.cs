using System.Collections.Generic;
using Android.App;
using Android.Content;

namespace Mobile.Droid.miriNex.Infrastructure.ActivityResultsHandling
{
    /// <summary>
    /// Hands out request codes for activities started for a result and passes each result, once, to
    /// the handler that asked for it.
    /// </summary>
    public class ActivityResultsService
    {
        private readonly Dictionary<int, IActivityResultsHandler> _oneTimeHandlers = new Dictionary<int, IActivityResultsHandler>();
        private int _lastRequestCode;

        public static ActivityResultsService Instance { get; } = new ActivityResultsService();

        /// <summary>Returns the request code to start the activity with.</summary>
        public int RegisterOneTimeHandler(IActivityResultsHandler handler)
        {
            // Request codes must fit in the lower 16 bits.
            _lastRequestCode = _lastRequestCode % 0xFFFF + 1;
            _oneTimeHandlers[_lastRequestCode] = handler;
            return _lastRequestCode;
        }

        public void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            if (_oneTimeHandlers.Remove(requestCode, out var handler))
            {
                handler.OnActivityResult(requestCode, resultCode, data);
            }
        }
    }
}
