namespace Mobile.Infrastructure.Threading
{
    using Core.Container.Attributes;
    using Mobile.ViewModels.Instrumentation.Threading;

    /// <summary>
    /// Provider of the main thread ID.
    /// </summary>
    [Export(InstanceKind.Request, typeof(IMainThreadIdProvider))]
    public class MainThreadIdProvider : IMainThreadIdProvider
    {
        #region Instance Fields

        private readonly IMainThreadExecutor _mainThreadExecutor;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MainThreadIdProvider"/> class.
        /// </summary>
        /// <param name="mainThreadExecutor">Main thread executor.</param>
        public MainThreadIdProvider(IMainThreadExecutor mainThreadExecutor)
        {
            // The ID is read from the executor on every access. It is null whenever the executor
            // reports no thread ID.
            _mainThreadExecutor = mainThreadExecutor;
        }

        #endregion

        #region IMainThreadIdProvider Members

        /// <inheritdoc/>
        public int? MainThreadId => _mainThreadExecutor.ThreadId;

        #endregion
    }
}
