namespace Mobile.Domain.Threading
{
    /// <summary>
    /// Whether the app runs its own main (logic) thread beside the UI thread, so the two have
    /// separate dispatchers and command dispatching goes through the main thread.
    /// </summary>
    public static class DroidMainThreadFeature
    {
        public static bool IsOn { get; set; } = true;
    }
}
