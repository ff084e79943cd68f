/*
 * Declares CreateLeak and Dispose, each taking an object of any type.
 */
namespace Core.Tools.Utils
{
    public interface IMemoryLeakStrategy
    {
        void CreateLeak(object o);
        void Dispose(object o);
    }
}
