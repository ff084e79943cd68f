/*
 * Maps each of the four rectangle point positions to its sheet icon and to its localized label;
 * any other value throws ArgumentOutOfRangeException.
 */
using System;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.RectangleSettings
{
	public static class RectanglePointPositionExtensions
	{
		/// <summary>
		/// Picks the icon for a coordinate row; for example, TopRight gives the top-right corner
		/// icon and BottomLeft the bottom-left one.
		/// </summary>
		public static SheetDrawingParameterIcon ToIcon(this RectanglePointPosition pointPosition)
		{
			return pointPosition switch
			{
				RectanglePointPosition.TopLeft => SheetDrawingParameterIcon.CoordinateRectangleTopLeft,
				RectanglePointPosition.TopRight => SheetDrawingParameterIcon.CoordinateRectangleTopRight,
				RectanglePointPosition.BottomLeft => SheetDrawingParameterIcon.CoordinateRectangleBottomLeft,
				RectanglePointPosition.BottomRight => SheetDrawingParameterIcon.CoordinateRectangleBottomRight,
				_ => throw new ArgumentOutOfRangeException(nameof(pointPosition), pointPosition, null)
			};
		}

		/// <summary>
		/// The coordinate header uses this to build the text inside its parentheses.
		/// </summary>
		public static string ToLocalizedString(this RectanglePointPosition pointPosition)
		{
			return pointPosition switch
			{
				RectanglePointPosition.TopLeft => MobileStrings.TopLeft,
				RectanglePointPosition.TopRight => MobileStrings.TopRight,
				RectanglePointPosition.BottomLeft => MobileStrings.BottomLeft,
				RectanglePointPosition.BottomRight => MobileStrings.BottomRight,
				_ => throw new ArgumentOutOfRangeException(nameof(pointPosition), pointPosition, null)
			};
		}
	}
}
