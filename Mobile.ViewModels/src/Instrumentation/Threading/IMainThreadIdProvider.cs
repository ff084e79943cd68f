/*
 * Supplies the main thread's id as a nullable int.
 */
namespace Mobile.ViewModels.Instrumentation.Threading
{
    public interface IMainThreadIdProvider
    {
        int? MainThreadId { get; }
    }
}
