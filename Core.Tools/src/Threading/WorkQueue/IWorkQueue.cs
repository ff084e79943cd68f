/*
 * Declares a queue that callers advance by calling ExecuteNext.
 */
namespace Core.Tools.Threading.WorkQueue
{
    public interface IWorkQueue
    {
        void ExecuteNext();
    }
}
