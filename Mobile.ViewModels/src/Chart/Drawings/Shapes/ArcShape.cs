/*
 * Mutable holder for an arc: centre, radius, a half flag, line parameters, opacity and selection
 * state. The centre doubles as the shape's centre point, and the boundary is the square around the
 * full circle.
 */
using Mobile.Domain.Chart;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.Shapes
{
	public sealed class ArcShape : IArcShape
	{
		public ArcShape(PixelCoordinates pixelCoordinates, double radius, bool positiveHalf, LineParameters lineParameters)
		{
			PixelCoordinates = pixelCoordinates;
			Radius = radius;
			PositiveHalf = positiveHalf;
			LineParameters = lineParameters;
		}

		public PixelCoordinates PixelCoordinates { get; set; }
		public double Radius { get; set; }
		public bool PositiveHalf { get; set; }
		/// <summary>
		/// Not set by the constructor, so it is 0 until assigned.
		/// </summary>
		public int OpacityPercent { get; set; }
		public LineParameters LineParameters { get; set; }
		/// <summary>
		/// Fixed to None, so the arc is never moved by interaction.
		/// </summary>
		public ShapeMovingInteractionKind MovingInteractionKind => ShapeMovingInteractionKind.None;
		public PixelCoordinates CenterPixelCoordinates => PixelCoordinates;
		/// <summary>
		/// Covers the whole circle whatever PositiveHalf is. For example, centre (10, 20) with
		/// radius 5 gives corners (5, 15) and (15, 25).
		/// </summary>
		public Bounds Boundary => Bounds.CreateByRectCoordinates(PixelCoordinates.X - Radius, PixelCoordinates.Y - Radius,
			PixelCoordinates.X + Radius, PixelCoordinates.Y + Radius);
		public bool IsSelected { get; set; }
	}
}
