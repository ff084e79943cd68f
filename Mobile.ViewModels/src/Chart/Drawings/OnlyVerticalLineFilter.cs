/*
 * Drawing filter that lets a panel show vertical lines only: Matches is true just for
 * UIThreadDrawingType.VerticalLine.
 */
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;

namespace Mobile.ViewModels.Chart.Drawings
{
    public sealed class OnlyVerticalLineFilter : IDrawingRenderingModelFilter
    {
        public static readonly OnlyVerticalLineFilter Instance = new OnlyVerticalLineFilter();

        /// <summary>
        /// The private constructor leaves Instance as the only instance.
        /// </summary>
        private OnlyVerticalLineFilter()
        {
        }

        public bool Matches(IUIThreadDrawing uiThreadDrawing)
            => uiThreadDrawing.DrawingType == UIThreadDrawingType.VerticalLine;
    }
}
