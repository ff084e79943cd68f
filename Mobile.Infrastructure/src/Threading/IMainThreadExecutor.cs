namespace Mobile.Infrastructure.Threading
{
    /// <summary>
    /// Runs actions on the app's main (background worker) thread; the platform supplies it.
    /// </summary>
    public interface IMainThreadExecutor : IThreadExecutor
    {
    }
}
