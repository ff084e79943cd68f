namespace Mobile.Infrastructure.Threading
{
    using Core.Tools.Callbacks;
    using Core.Tools.Threading;
    using Mobile.ViewModels.Instrumentation.Threading;

    /// <summary>
    /// Executes received actions on main thread.
    /// </summary>
    public class MobileMainThreadDispatcher : MobileThreadDispatcher, IMobileMainThreadDispatcher
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MobileMainThreadDispatcher"/> class.
        /// </summary>
        /// <param name="mainThreadExecutor">Main thread executor.</param>
        /// <param name="cancelableActionFactory">Action with cancellation wrapper.</param>
        public MobileMainThreadDispatcher(
            IMainThreadExecutor mainThreadExecutor,
            ICancelableActionFactory cancelableActionFactory)
            : base(mainThreadExecutor, cancelableActionFactory)
        {
        }

        #endregion
    }
}
