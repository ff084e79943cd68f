using System;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.Shapes
{
	/// <summary>
	/// Normalised bounds around any number of points, whichever order they come in.
	/// </summary>
	internal static class ShapeBounds
	{
		public static Bounds Of(params PixelCoordinates[] points)
		{
			double minX = double.MaxValue, minY = double.MaxValue, maxX = double.MinValue, maxY = double.MinValue;
			foreach (var point in points)
			{
				minX = Math.Min(minX, point.X);
				minY = Math.Min(minY, point.Y);
				maxX = Math.Max(maxX, point.X);
				maxY = Math.Max(maxY, point.Y);
			}
			return Bounds.CreateByRectCoordinates(minX, minY, maxX, maxY);
		}
	}
}
