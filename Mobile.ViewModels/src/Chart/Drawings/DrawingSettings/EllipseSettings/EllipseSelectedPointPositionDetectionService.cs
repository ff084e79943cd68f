/*
 * Maps a selected rectangle handle to the side of the ellipse it edits. Only the four handles at
 * the middle of each side have a side; any other handle throws.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Drawings.Selection;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.EllipseSettings
{
    [Export(InstanceKind.MultipleInstance, typeof(IEllipseSelectedPointPositionDetectionService))]
    public class EllipseSelectedPointPositionDetectionService : IEllipseSelectedPointPositionDetectionService
    {
        /// <summary>
        /// LeftCenter gives Left, CenterTop gives Top, RightCenter gives Right and CenterBottom
        /// gives Bottom; corner handles and other values throw ArgumentOutOfRangeException.
        /// </summary>
        public EllipsePointPosition GetPointPosition(RectangleSelectedShape selectedShape)
        {
            switch (selectedShape)
            {
                case RectangleSelectedShape.LeftCenter:
                    return EllipsePointPosition.Left;
                case RectangleSelectedShape.CenterTop:
                    return EllipsePointPosition.Top;
                case RectangleSelectedShape.RightCenter:
                    return EllipsePointPosition.Right;
                case RectangleSelectedShape.CenterBottom:
                    return EllipsePointPosition.Bottom;
                default:
                    throw new ArgumentOutOfRangeException(nameof(selectedShape), selectedShape, null);
            }
        }
    }
}
