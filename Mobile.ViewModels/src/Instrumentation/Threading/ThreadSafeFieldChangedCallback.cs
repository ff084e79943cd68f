/*
 * Change callback that receives only the latest value, not the previous one.
 */
namespace Mobile.ViewModels.Instrumentation.Threading
{
    public delegate void ThreadSafeFieldChangedCallback<in T>(T latestValue);
}
