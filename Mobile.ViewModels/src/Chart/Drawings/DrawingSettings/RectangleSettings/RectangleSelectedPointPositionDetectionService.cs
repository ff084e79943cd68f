/*
 * Works out which visual corner a chosen rectangle point occupies by comparing it with the
 * opposite stored point. A higher or equal price means top, and a strictly earlier time means
 * left.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Rectangle;
using Mobile.Domain.Drawings.Selection;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.RectangleSettings
{
	[Export(typeof(IRectangleSelectedPointPositionDetectionService))]
	public class RectangleSelectedPointPositionDetectionService : IRectangleSelectedPointPositionDetectionService
	{
		public RectanglePointPosition GetPointPosition(
			IMainThreadRectangle rectangle,
			RectangleSelectedShape selectedShape)
		{
			var (pointToCheck, oppositePoint) = GetPointsToCompare(rectangle, selectedShape);

			var isTopPositioned = pointToCheck.Price >= oppositePoint.Price;
			// Ties go to the right: equal times make isLeftPositioned false. Example: checking
			// TopLeftPoint at price 90, time 10:00 against BottomRightPoint at price 100, time
			// 11:00 gives not top and left, so BottomLeft.
			var isLeftPositioned = !(pointToCheck.DateTime >= oppositePoint.DateTime);

			if (isTopPositioned)
			{
				return isLeftPositioned
					? RectanglePointPosition.TopLeft
					: RectanglePointPosition.TopRight;
			}
			else
			{
				return isLeftPositioned
					? RectanglePointPosition.BottomLeft
					: RectanglePointPosition.BottomRight;
			}
		}

		private static (IPoint current, IPoint opposite) GetPointsToCompare(
			IMainThreadRectangle rectangle,
			RectangleSelectedShape selectedShape)
		{
			return selectedShape switch
			{
				RectangleSelectedShape.TopLeftPoint => (rectangle.TopLeftPoint, rectangle.BottomRightPoint),
				RectangleSelectedShape.BottomRightPoint => (rectangle.BottomRightPoint, rectangle.TopLeftPoint),
				_ => throw new ArgumentOutOfRangeException($"Shape = {selectedShape}")
			};
		}
	}
}
