/*
 * Maps each of the four ellipse point positions to its sheet icon and its localized name. Both
 * methods use the same four cases and throw for any other value, so a new enum member needs a case
 * in each method.
 */
using System;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.EllipseSettings
{
    public static class EllipsePointPositionExtensions
    {
        /// <summary>
        /// Gives the sheet icon for a side of the ellipse, for example Top gives
        /// CoordinateEllipseTop.
        /// </summary>
        public static SheetDrawingParameterIcon ToIcon(this EllipsePointPosition pointPosition)
        {
            switch (pointPosition)
            {
                case EllipsePointPosition.Left:
                    return SheetDrawingParameterIcon.CoordinateEllipseLeft;
                case EllipsePointPosition.Top:
                    return SheetDrawingParameterIcon.CoordinateEllipseTop;
                case EllipsePointPosition.Right:
                    return SheetDrawingParameterIcon.CoordinateEllipseRight;
                case EllipsePointPosition.Bottom:
                    return SheetDrawingParameterIcon.CoordinateEllipseBottom;
                // Reached only by values outside the four named members, for example an integer
                // cast to the enum.
                default:
                    throw new ArgumentOutOfRangeException(nameof(pointPosition), pointPosition, null);
            }
        }

        /// <summary>
        /// Gives the localized side name used in the header text, for example Right gives the Right
        /// string from MobileStrings.
        /// </summary>
        public static string ToLocalizedString(this EllipsePointPosition pointPosition)
        {
            switch (pointPosition)
            {
                case EllipsePointPosition.Left:
                    return MobileStrings.Left;
                case EllipsePointPosition.Top:
                    return MobileStrings.Top;
                case EllipsePointPosition.Right:
                    return MobileStrings.Right;
                case EllipsePointPosition.Bottom:
                    return MobileStrings.Bottom;
                default:
                    throw new ArgumentOutOfRangeException(nameof(pointPosition), pointPosition, null);
            }
        }
    }
}
