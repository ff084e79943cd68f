/*
 * Supplies the current thread's id as a nullable int.
 */
namespace Mobile.ViewModels.Instrumentation.Threading
{
    public interface ICurrentThreadIdProvider
    {
        int? CurrentThreadId { get; }
    }
}
