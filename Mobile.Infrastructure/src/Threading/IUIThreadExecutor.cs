namespace Mobile.Infrastructure.Threading
{
    /// <summary>
    /// Runs actions on the platform's UI thread; the platform supplies it.
    /// </summary>
    public interface IUIThreadExecutor : IThreadExecutor
    {
    }
}
