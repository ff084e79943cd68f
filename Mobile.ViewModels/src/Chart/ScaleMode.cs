namespace Mobile.ViewModels.Chart
{
    /// <summary>
    /// AutoRescale is the default value, as the first member equals zero.
    /// </summary>
    public enum ScaleMode
    {
        /// <summary>
        /// Graph only needs to pass through within screen range determined by GraphScaleFactor
        /// </summary>
        AutoRescale,

        /// <summary>
        /// User can wander outside GraphScaleFactor screen limits.
        /// Graph is no longer guaranteed to fit on screen, but the user can wander away from it.
        /// </summary>
        FreeMovement,

        CommonForChart
    }
}
