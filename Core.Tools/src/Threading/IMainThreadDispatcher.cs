/*
 * Adds no members to IThreadDispatcher; it differs from it only as a separate type.
 */
namespace Core.Tools.Threading
{
    public interface IMainThreadDispatcher : IThreadDispatcher
    {
    }
}
