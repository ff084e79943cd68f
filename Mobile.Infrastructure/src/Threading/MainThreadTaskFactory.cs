namespace Mobile.Infrastructure.Threading
{
    using System;
    using System.Threading.Tasks;
    using Core.Tools.Implementation.Tasks;
    using Mobile.ViewModels.Instrumentation.Threading;

    /// <summary>
    /// Task factory that runs tasks on the main thread.
    /// </summary>
    public class MainThreadTaskFactory : System.Threading.Tasks.TaskFactory, IMainThreadTaskFactory
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MainThreadTaskFactory" /> class.
        /// </summary>
        /// <param name="mainThreadTaskScheduler">Main thread task scheduler.</param>
        public MainThreadTaskFactory(MainThreadTaskScheduler mainThreadTaskScheduler)
            : base(mainThreadTaskScheduler)
        {
        }

        #endregion

        #region ITaskFactory Explicit Member

        /// <summary>
        /// Forwards to TaskFactory.StartNew, so the function runs on the MainThreadTaskScheduler
        /// passed to the constructor.
        /// </summary>
        Task<TResult> ITaskFactory.StartNew<TResult>(Func<TResult> function)
        {
            return StartNew(function);
        }

        #endregion
    }
}
