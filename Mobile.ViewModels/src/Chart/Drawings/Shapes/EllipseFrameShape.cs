/*
 * Holds an ellipse frame defined by two opposite corner points, plus line styling and an opacity,
 * and passes hit testing to an injected border service. Centre and boundary are recomputed from
 * the corners on every read, so moving A or C updates them at once.
 */
using Mobile.Domain.Chart;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Panels.Drawings.Ellipse;

namespace Mobile.ViewModels.Chart.Drawings.Shapes
{
	/// <summary>
	/// The ellipse inscribed in the rectangle with opposite corners A and C; only its border is hit.
	/// </summary>
	public sealed class EllipseFrameShape : IEllipseFrameShape
	{
		private readonly ITappedInEllipseBorderService _tappedInEllipseBorderService;

		public EllipseFrameShape(PixelCoordinates aPixelCoordinates, PixelCoordinates cPixelCoordinates,
			ShapeMovingInteractionKind movingInteractionKind, ITappedInEllipseBorderService tappedInEllipseBorderService,
			LineParameters lineParameters)
		{
			APixelCoordinates = aPixelCoordinates;
			CPixelCoordinates = cPixelCoordinates;
			MovingInteractionKind = movingInteractionKind;
			_tappedInEllipseBorderService = tappedInEllipseBorderService;
			LineParameters = lineParameters;
		}

		public PixelCoordinates APixelCoordinates { get; set; }
		public PixelCoordinates CPixelCoordinates { get; set; }
		public LineParameters LineParameters { get; set; }
		public int OpacityPercent { get; set; }
		public ShapeMovingInteractionKind MovingInteractionKind { get; }
		/// <summary>
		/// This is the midpoint of the corners: for example, A (10, 20) and C (30, 60) give (20,
		/// 40).
		/// </summary>
		public PixelCoordinates CenterPixelCoordinates => (APixelCoordinates + CPixelCoordinates) / 2;
		public Bounds Boundary => ShapeBounds.Of(APixelCoordinates, CPixelCoordinates);
		public bool IsSelected { get; set; }

		public bool IsTapped(PixelCoordinates pixelCoordinates)
		{
			// The service gets corner A and the midpoint, not C, so C affects the result only
			// through the midpoint.
			return _tappedInEllipseBorderService.IsTapped(pixelCoordinates, APixelCoordinates, CenterPixelCoordinates);
		}
	}
}
