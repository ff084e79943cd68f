namespace Mobile.Infrastructure.Threading
{
    using Core.Tools.Callbacks;
    using Mobile.ViewModels.Instrumentation.Threading;

    /// <summary>
    /// Execute received actions on UI thread.
    /// </summary>
    public class MobileUIThreadDispatcher : MobileThreadDispatcher, IMobileUIThreadDispatcher
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MobileUIThreadDispatcher"/> class.
        /// </summary>
        /// <param name="uiThreadExecutor">UI thread executor.</param>
        /// <param name="cancelableActionFactory">Action with cancellation wrapper.</param>
        public MobileUIThreadDispatcher(IUIThreadExecutor uiThreadExecutor, ICancelableActionFactory cancelableActionFactory)
            : base(uiThreadExecutor, cancelableActionFactory)
        {
        }

        #endregion
    }
}
