/*
 * A pitchfork frame built from points A, B and C, the median origin X and one shared direction,
 * with an optional AB segment. Hit testing combines the injected ray and line services under one
 * tolerance, and the centre is X rather than a mean of the points.
 */
using Mobile.Domain.Chart;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.Chart.Drawings.Shapes
{
	/// <summary>
	/// The median runs from X along Direction towards the middle of BC; B and C carry parallel
	/// tines. A tap hits the median, either tine, the BC segment, or AB when it is drawn.
	/// </summary>
	public sealed class PitchforkFrameShape : IPitchforkFrameShape
	{
		private readonly IIsLineTappedService _isLineTappedService;
		private readonly IIsRayTappedService _isRayTappedService;

		public PitchforkFrameShape(PixelCoordinates aPixelCoordinates, PixelCoordinates bPixelCoordinates,
			PixelCoordinates cPixelCoordinates, PixelCoordinates xPixelCoordinates, DirectionVector direction,
			bool drawABLine, LineParameters lineParameters, ShapeMovingInteractionKind movingInteractionKind,
			IIsLineTappedService isLineTappedService, IIsRayTappedService isRayTappedService)
		{
			APixelCoordinates = aPixelCoordinates;
			BPixelCoordinates = bPixelCoordinates;
			CPixelCoordinates = cPixelCoordinates;
			XPixelCoordinates = xPixelCoordinates;
			Direction = direction;
			DrawABLine = drawABLine;
			LineParameters = lineParameters;
			MovingInteractionKind = movingInteractionKind;
			_isLineTappedService = isLineTappedService;
			_isRayTappedService = isRayTappedService;
		}

		public PixelCoordinates APixelCoordinates { get; set; }
		public PixelCoordinates BPixelCoordinates { get; set; }
		public PixelCoordinates CPixelCoordinates { get; set; }
		public PixelCoordinates XPixelCoordinates { get; set; }
		public DirectionVector Direction { get; set; }
		public bool DrawABLine { get; set; }
		public LineParameters LineParameters { get; set; }
		public ShapeMovingInteractionKind MovingInteractionKind { get; }
		public PixelCoordinates CenterPixelCoordinates => XPixelCoordinates;
		/// <summary>
		/// Only A, B and C form the rectangle; X and the rays running along Direction are not
		/// included.
		/// </summary>
		public Bounds Boundary => ShapeBounds.Of(APixelCoordinates, BPixelCoordinates, CPixelCoordinates);
		public bool IsSelected { get; set; }

		public bool IsTapped(PixelCoordinates pixelCoordinates)
		{
			// The tolerance is computed once so that all five checks use the same value, 20 passed
			// through ToPixels.
			var tolerance = 20d.ToPixels();
			// The checks short-circuit in this order: median, B tine, C tine, BC segment, then AB.
			// All three rays share Direction, which keeps the tines parallel to the median. Both
			// segments pass false for the two extension flags, so each ends at its points. When
			// DrawABLine is false, the AB test never runs.
			return _isRayTappedService.IsTapped(pixelCoordinates, tolerance, XPixelCoordinates, Direction)
			       || _isRayTappedService.IsTapped(pixelCoordinates, tolerance, BPixelCoordinates, Direction)
			       || _isRayTappedService.IsTapped(pixelCoordinates, tolerance, CPixelCoordinates, Direction)
			       || _isLineTappedService.IsTapped(pixelCoordinates, tolerance, BPixelCoordinates, CPixelCoordinates, false, false)
			       || (DrawABLine && _isLineTappedService.IsTapped(pixelCoordinates, tolerance, APixelCoordinates, BPixelCoordinates, false, false));
		}
	}
}
