/*
 * Single entry point for thread checks, forwarding main and UI checks to MainThreadAssert and
 * UIThreadAssert, which only log on failure, while the id overload of AlwaysThreadIs throws. The
 * ThreadKind overloads choose the check by kind, skip NotImportant, and throw
 * ArgumentOutOfRangeException for any value outside the three cases.
 */
using System;
using System.Threading;
using System.Diagnostics;

namespace Core.Tools.Threading.Asserts
{
    public static class ThreadAssert
    {
        public static void IsMain()
        {
            MainThreadAssert.ThreadIsAlwaysMain();
        }
        
        public static void IsUI()
        {
            UIThreadAssert.ThreadIsAlwaysUI();
        }
        
        /// <summary>
        /// This and IsUIInDebug compile away at call sites built without DEBUG, so release code
        /// pays nothing for them.
        /// </summary>
        [Conditional("DEBUG")]
        public static void IsMainInDebug()
        {
            MainThreadAssert.ThreadIsMainInDebug();
        }
        
        [Conditional("DEBUG")]
        public static void IsUIInDebug()
        {
            UIThreadAssert.ThreadIsUIInDebug();
        }

        /// <summary>
        /// Compares ids directly, with no strategy or initialization involved; a mismatch throws
        /// InvalidOperationException naming both ids.
        /// </summary>
        public static void AlwaysThreadIs(long expectedThreadId)
        {
            var actualThreadId = Thread.CurrentThread.ManagedThreadId;
            
            if (actualThreadId == expectedThreadId)
            {
                return;
            }

            throw new InvalidOperationException($"Access from another thread is forbidden. Expected thread: {expectedThreadId}, actual thread: {actualThreadId}");
        }

        public static void AlwaysThreadIs(ThreadKind threadKind)
        {
            switch (threadKind)
            {
                case ThreadKind.Main:
                    IsMain();
                    break;
                case ThreadKind.UI:
                    IsUI();
                    break;
                case ThreadKind.NotImportant:
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(threadKind), threadKind, null);
            }
        }

        /// <summary>
        /// Outside DEBUG, calls are removed together with their argument evaluation;
        /// DebuggerStepThrough makes the debugger step over this method.
        /// </summary>
        [Conditional("DEBUG")]
        [DebuggerStepThrough]
        public static void InDebugThreadIs(ThreadKind threadKind)
        {
            switch (threadKind)
            {
                case ThreadKind.Main:
                    IsMainInDebug();
                    break;
                case ThreadKind.UI:
                    IsUIInDebug();
                    break;
                case ThreadKind.NotImportant:
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(threadKind), threadKind, null);
            }
        }
    }
}
