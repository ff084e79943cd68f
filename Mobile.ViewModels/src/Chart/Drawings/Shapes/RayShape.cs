/*
 * A half-line that starts at one pixel point and runs along a direction, with line styling; taps
 * are judged by the injected ray service.
 */
using Mobile.Domain.Chart;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.Chart.Drawings.Shapes
{
	public sealed class RayShape : IRayShape
	{
		private readonly IIsRayTappedService _isRayTappedService;

		public RayShape(PixelCoordinates startPixelCoordinates, DirectionVector direction,
			ShapeMovingInteractionKind movingInteractionKind, IIsRayTappedService isRayTappedService, LineParameters lineParameters)
		{
			StartPixelCoordinates = startPixelCoordinates;
			Direction = direction;
			MovingInteractionKind = movingInteractionKind;
			_isRayTappedService = isRayTappedService;
			LineParameters = lineParameters;
		}

		public PixelCoordinates StartPixelCoordinates { get; set; }
		public DirectionVector Direction { get; set; }
		public LineParameters LineParameters { get; set; }
		public ShapeMovingInteractionKind MovingInteractionKind { get; }
		public PixelCoordinates CenterPixelCoordinates => StartPixelCoordinates;
		/// <summary>
		/// The rectangle is just the start point, since the ray has no far end to include.
		/// </summary>
		public Bounds Boundary => ShapeBounds.Of(StartPixelCoordinates);
		public bool IsSelected { get; set; }

		public bool IsTapped(PixelCoordinates pixelCoordinates)
		{
			// The tolerance is 20 passed through ToPixels, matching the line, triangle and
			// pitchfork shapes.
			return _isRayTappedService.IsTapped(pixelCoordinates, 20d.ToPixels(), StartPixelCoordinates, Direction);
		}
	}
}
