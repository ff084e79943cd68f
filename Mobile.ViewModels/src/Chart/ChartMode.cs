namespace Mobile.ViewModels.Chart
{
    /// <summary>
    /// Provides all the different chart use case as it is used in UI choice.
    /// </summary>
    public enum ChartMode
    {
        /// <summary>
        /// allows to zoom in and move the chart - the regular mode
        /// </summary>
        DragOrZoom,

        /// <summary>
        /// allows to drag the chart drawings
        /// </summary>
        DragDrawings,

        /// <summary>
        /// Shows the crosshair
        /// </summary>
        Crosshair,

        /// <summary>
        /// Allows to drag position /pending orders 
        /// </summary>
        DragTrades,

        /// <summary>
        /// Allows to perform drawing gestures
        /// </summary>
        PlaceDrawing,
    }
}
