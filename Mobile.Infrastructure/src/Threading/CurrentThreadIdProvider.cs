namespace Mobile.Infrastructure.Threading
{
    using System.Threading;
    using Core.Container.Attributes;
    using Mobile.ViewModels.Instrumentation.Threading;

    /// <summary>
    /// Provider of the current thread ID.
    /// </summary>
    [Export(InstanceKind.Request, typeof(ICurrentThreadIdProvider))]
    public class CurrentThreadIdProvider : ICurrentThreadIdProvider
    {
        #region ICurrentThreadIdProvider Members

        /// <inheritdoc/>
        public int? CurrentThreadId => Thread.CurrentThread.ManagedThreadId;

        #endregion
    }
}
