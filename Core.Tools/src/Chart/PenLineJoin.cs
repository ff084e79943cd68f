namespace Core.Tools.Chart
{
    public enum PenLineJoin
    {
        /// <summary>
        /// Miter is 0, so it is the default join.
        /// </summary>
        Miter,	// NOTE: In WPF generated miterlimited corners are flatted,
                // while in SL corners are painted as is
        Bevel,
        Round,
    }
}
