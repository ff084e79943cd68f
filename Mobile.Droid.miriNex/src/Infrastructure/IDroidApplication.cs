using Android.Content;

namespace Mobile.Droid.miriNex.Infrastructure
{
    /// <summary>The running application, for services that need its content resolver.</summary>
    public interface IDroidApplication
    {
        ContentResolver ContentResolver { get; }
    }
}
