/*
 * Answers whether the calling thread is the one whose managed id was given at construction,
 * comparing it with Thread.CurrentThread.ManagedThreadId on each call.
 */
using System.Threading;

namespace Core.Tools.Threading.Asserts
{
    public class CheckThreadStrategy : ICheckThreadStrategy
    {
        private readonly int _expectedThreadId;

        public CheckThreadStrategy(int expectedThreadId)
        {
            _expectedThreadId = expectedThreadId;
        }

        public bool IsCurrentThreadValid()
        {
            return _expectedThreadId == Thread.CurrentThread.ManagedThreadId;
        }
    }
}
