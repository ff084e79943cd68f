/*
 * Mutable holder for an arrowhead given by left, top and right points, with a colour and a width
 * in DIU. It starts visible and cannot be moved by interaction. Its centre is the top point, and
 * its boundary is computed from all three points.
 */
using Core.Tools.System;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.Shapes
{
	public sealed class ArrowShape : IArrowShape
	{
		public ArrowShape(PixelCoordinates leftPointPixelCoordinates, PixelCoordinates topPointPixelCoordinates,
			PixelCoordinates rightPixelCoordinates, Argb argb, int widthInDiu)
		{
			LeftPointPixelCoordinates = leftPointPixelCoordinates;
			TopPointPixelCoordinates = topPointPixelCoordinates;
			RightPixelCoordinates = rightPixelCoordinates;
			Argb = argb;
			WidthInDiu = widthInDiu;
			// New arrows are visible until something clears this flag.
			IsVisible = true;
		}

		public PixelCoordinates LeftPointPixelCoordinates { get; set; }
		public PixelCoordinates TopPointPixelCoordinates { get; set; }
		public PixelCoordinates RightPixelCoordinates { get; set; }
		public Argb Argb { get; set; }
		public int WidthInDiu { get; set; }
		public bool IsVisible { get; set; }
		public ShapeMovingInteractionKind MovingInteractionKind => ShapeMovingInteractionKind.None;
		/// <summary>
		/// The top point, not the midpoint of the three, serves as the centre.
		/// </summary>
		public PixelCoordinates CenterPixelCoordinates => TopPointPixelCoordinates;
		/// <summary>
		/// Recomputed from the three points on every read, so it tracks changes to any of them.
		/// </summary>
		public Bounds Boundary => ShapeBounds.Of(LeftPointPixelCoordinates, TopPointPixelCoordinates, RightPixelCoordinates);
		public bool IsSelected { get; set; }
	}
}
