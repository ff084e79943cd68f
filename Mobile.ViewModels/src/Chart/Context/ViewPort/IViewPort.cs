using System;

namespace Mobile.ViewModels.Chart.Context.ViewPort
{
    /// <summary>
    /// The single source of xCoordinate.
    /// Notice that despite being in Context, this does not depend on any other chart elements
    /// </summary>
    public interface IViewPort
    {
        ChartXCoordinate XCoordinate { get; }

        /// <summary>
        /// Number of bars shown at once.
        /// </summary>
        int VisibleRecordCount { get; }

        int MaxVisibleIndex { get; }

        int DefaultStartIndex { get; }

        int MaxEndXIndexToScrollTo { get; }

        // This is the same indicator as MaxVisibleIndex >= MaxEndXIndexToScrollTo
        // However here HistoryIsNotFullyLoad should be taken into account
        // (by maxEndXIndexToScrollTo to be recalculated when HistoryIsNotFullyLoad changes )
        bool AtTheRightestPosition { get; }

        /// <summary>
        /// Returns last index of DataSource or IExtrapolationData, not a last index of ViewPort. 
        /// If there are no bars with whom to make an extrapolation then we return the end of chart data source.
        /// </summary>
        int EndOfAvailableDataIndex { get; }

        /// <summary>
        /// Raised separately from Changed, with no field flags.
        /// </summary>
        event Action SizeChanged;

        /// <summary>
        /// Several flags may be set at once, e.g. Position | AtTheRightestPosition = 6.
        /// </summary>
        event Action<ViewPortFields> Changed;
    }
}
