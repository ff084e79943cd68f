/*
 * A chart handle drawn at one pixel point, with a colour, an optional anchor kind and a selection
 * flag. Its centre and boundary both fall on that point, so any tap tolerance comes from the
 * caller.
 */
using Core.Tools.System;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.Shapes
{
	/// <summary>
	/// A handle. Its boundary is the point itself; callers add the tap tolerance.
	/// </summary>
	public sealed class DotShape : IDotShape
	{
		public DotShape(PixelCoordinates pixelCoordinates, ShapeMovingInteractionKind movingInteractionKind, AnchorKind? anchorKind = null)
		{
			PixelCoordinates = pixelCoordinates;
			MovingInteractionKind = movingInteractionKind;
			AnchorKind = anchorKind;
		}

		public PixelCoordinates PixelCoordinates { get; set; }
		public Argb Argb { get; set; }
		public AnchorKind? AnchorKind { get; }
		public ShapeMovingInteractionKind MovingInteractionKind { get; }
		public PixelCoordinates CenterPixelCoordinates => PixelCoordinates;
		/// <summary>
		/// The minimum and maximum corners are the same point, so the rectangle has zero width and
		/// zero height.
		/// </summary>
		public Bounds Boundary => Bounds.CreateByRectCoordinates(PixelCoordinates.X, PixelCoordinates.Y, PixelCoordinates.X, PixelCoordinates.Y);
		public bool IsSelected { get; set; }
	}
}
