using System;

namespace Mobile.ViewModels.Chart.Context.ViewPort
{
    /// <summary>
    /// Flags that indicate a change in the View Port.
    /// </summary>
    [Flags]
    public enum ViewPortFields
    {
        /// <summary>
        /// Bit values combine, e.g. VisibleRecordCount | RecordCount = 9.
        /// </summary>
        None = 0,
        VisibleRecordCount = 1,
        Position = 2,
        AtTheRightestPosition = 4,
        RecordCount = 8,
    }
}
