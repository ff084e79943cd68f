namespace Core.Tools.Threading
{
    /// <summary>
    /// Platform-neutral replacement for System.Windows.Threading.DispatcherPriority, so that tools classes depend only on base platform services.
    /// </summary>
    public enum DispatcherPriority
    {
        /// <summary>
        /// Declared from Low to High, so Low is the default value.
        /// </summary>
        Low,
        Middle,
        High,

        /// <summary>
        /// Runs ahead of anything queued.
        /// </summary>
        Immediate,

        Background = Low,
        BelowNormal = Low,
        Normal = Middle,
        Medium = Middle,
        DataBind = Middle,
        NormalButWaitUntilUiIsReady = Middle,
        AboveNormal = High,
        Render = High,
        Send = Immediate,
        Synchronous = Immediate,
    }
}
