/*
 * Declares a single bool check on the current thread, letting the rule vary by implementation.
 */
namespace Core.Tools.Threading.Asserts
{
    public interface ICheckThreadStrategy
    {
        bool IsCurrentThreadValid();
    }
}
