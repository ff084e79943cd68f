/*
 * Models the A-B-C frame of a three-point drawing as three dot shapes joined by two segments.
 * Bounds come from the three dot positions, the centre used for moving is dot B, and hit testing
 * checks each segment in turn.
 */
using Core.Tools.System;
using Mobile.Domain.Chart;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciExpansion
{
	/// <summary>
	/// The polyline A-B-C; a tap near either segment hits it.
	/// </summary>
	public sealed class ThreePointsPolylineFrameShape : IThreePointsPolylineFrameShape
	{
		private readonly IIsLineTappedService _isLineTappedService;

		public ThreePointsPolylineFrameShape(IIsLineTappedService isLineTappedService, IDotShape aDotShape, IDotShape bDotShape, IDotShape cDotShape)
		{
			_isLineTappedService = isLineTappedService;
			ADotShape = aDotShape;
			BDotShape = bDotShape;
			CDotShape = cDotShape;
		}

		public IDotShape ADotShape { get; }
		public IDotShape BDotShape { get; }
		public IDotShape CDotShape { get; }
		public LineParameters LineParameters { get; set; }
		public Argb Argb { get; set; }
		public ShapeMovingInteractionKind MovingInteractionKind => ShapeMovingInteractionKind.MoveVerticallyAndHorizontally;
		/// <summary>
		/// Moving the frame is anchored on the middle point B, not on the geometric centre of the
		/// three dots.
		/// </summary>
		public PixelCoordinates CenterPixelCoordinates => BDotShape.PixelCoordinates;
		public Bounds Boundary => ShapeBounds.Of(ADotShape.PixelCoordinates, BDotShape.PixelCoordinates, CDotShape.PixelCoordinates);
		public bool IsSelected { get; set; }

		public bool IsTapped(PixelCoordinates pixelCoordinates)
		{
			// Both segments share one tolerance of 20 passed through ToPixels. Only A-B and B-C
			// are tested, so a tap near the open A-C side misses, and the B-C test runs only when
			// A-B fails.
			var tolerance = 20d.ToPixels();
			return _isLineTappedService.IsTapped(pixelCoordinates, tolerance, ADotShape.PixelCoordinates, BDotShape.PixelCoordinates, false, false)
			       || _isLineTappedService.IsTapped(pixelCoordinates, tolerance, BDotShape.PixelCoordinates, CDotShape.PixelCoordinates, false, false);
		}
	}
}
