/*
 * Holds the channel band as four pixel points copied in from the main and additional lines, and
 * answers tap tests by interpolating both lines at the tap's X.
 */
using System;
using Mobile.Domain.Chart;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.EquidistantPriceChannel
{
	/// <summary>
	/// The band between the main and the additional line. A tap hits it when it lies between the
	/// two lines at its X, within the lines' X range (or anywhere right of the start when the
	/// channel runs on to infinity).
	/// </summary>
	public sealed class EquidistantPriceChannelFrameShape : IEquidistantPriceChannelFrameShape
	{
		public EquidistantPriceChannelFrameShape(LineParameters lineParameters)
		{
			LineParameters = lineParameters;
		}

		public PixelCoordinates MainStartPixelCoordinates { get; set; }
		public PixelCoordinates MainEndPixelCoordinates { get; set; }
		public PixelCoordinates AdditionalStartPixelCoordinates { get; set; }
		public PixelCoordinates AdditionalEndPixelCoordinates { get; set; }
		public bool ExtendToInfinity { get; set; }
		public LineParameters LineParameters { get; set; }
		public ShapeMovingInteractionKind MovingInteractionKind => ShapeMovingInteractionKind.MoveVerticallyAndHorizontally;
		/// <summary>
		/// The centre is the plain average of the four ends.
		/// </summary>
		public PixelCoordinates CenterPixelCoordinates => (MainStartPixelCoordinates + MainEndPixelCoordinates + AdditionalStartPixelCoordinates +
		                                                   AdditionalEndPixelCoordinates) / 4;
		public Bounds Boundary => ShapeBounds.Of(MainStartPixelCoordinates, MainEndPixelCoordinates, AdditionalStartPixelCoordinates,
			AdditionalEndPixelCoordinates);
		public bool IsSelected { get; set; }

		public bool IsTapped(PixelCoordinates pixelCoordinates)
		{
			var start = MainStartPixelCoordinates;
			var end = MainEndPixelCoordinates;
			var minX = Math.Min(start.X, end.X);
			// With extension, maxX becomes double.MaxValue while minX stays the smaller main X,
			// even for a line drawn right to left.
			var maxX = ExtendToInfinity ? double.MaxValue : Math.Max(start.X, end.X);
			if (pixelCoordinates.X < minX || pixelCoordinates.X > maxX)
			{
				return false;
			}
			// For example, with the main line from (0, 100) to (200, 0), the additional line from
			// (0, 140) to (200, 40) and a tap at (100, 70), mainY is 50 and additionalY is 90, so
			// the tap hits; both bounds are inclusive.
			var mainY = YAt(start, end, pixelCoordinates.X);
			var additionalY = YAt(AdditionalStartPixelCoordinates, AdditionalEndPixelCoordinates, pixelCoordinates.X);
			return pixelCoordinates.Y >= Math.Min(mainY, additionalY) && pixelCoordinates.Y <= Math.Max(mainY, additionalY);
		}

		private static double YAt(PixelCoordinates start, PixelCoordinates end, double x)
		{
			// A vertical line gives its start Y, which avoids dividing by zero. Outside its ends a
			// line is extended linearly, which is what lets the extended case be tested.
			return end.X == start.X ? start.Y : start.Y + (end.Y - start.Y) * (x - start.X) / (end.X - start.X);
		}
	}
}
