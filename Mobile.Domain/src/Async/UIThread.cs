/*
 * Static holder for the UI thread's TaskFactory; it is null until Initialize, which may only set
 * it once.
 */
using System;
using System.Threading.Tasks;

namespace Mobile.Domain.Async
{
    public static class UIThread
    {
        public static TaskFactory TaskFactory { get; private set; }

        public static void Initialize(TaskFactory taskFactory)
        {
            if (TaskFactory != null)
                throw new InvalidOperationException("Already initialized");

            TaskFactory = taskFactory;
        }
    }
}
