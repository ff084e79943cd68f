/*
 * A rectangle frame given by opposite corners A and C, with line styling and an opacity, whose hit
 * test goes to an injected rectangle border service. Centre and boundary are derived from the
 * corners on each read, so they follow any change to A or C.
 */
using Mobile.Domain.Chart;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Panels.Drawings.Rectangle;

namespace Mobile.ViewModels.Chart.Drawings.Shapes
{
	public sealed class RectangleFrameShape : IRectangleFrameShape
	{
		private readonly ITappedInRectangleBorderService _tappedInRectangleBorderService;

		public RectangleFrameShape(PixelCoordinates aPixelCoordinates, PixelCoordinates cPixelCoordinates,
			ShapeMovingInteractionKind movingInteractionKind, ITappedInRectangleBorderService tappedInRectangleBorderService,
			LineParameters lineParameters)
		{
			APixelCoordinates = aPixelCoordinates;
			CPixelCoordinates = cPixelCoordinates;
			MovingInteractionKind = movingInteractionKind;
			_tappedInRectangleBorderService = tappedInRectangleBorderService;
			LineParameters = lineParameters;
		}

		public PixelCoordinates APixelCoordinates { get; set; }
		public PixelCoordinates CPixelCoordinates { get; set; }
		public LineParameters LineParameters { get; set; }
		public int OpacityPercent { get; set; }
		public ShapeMovingInteractionKind MovingInteractionKind { get; }
		/// <summary>
		/// This is the midpoint of the corners: for example, A (0, 0) and C (40, 10) give (20, 5).
		/// </summary>
		public PixelCoordinates CenterPixelCoordinates => (APixelCoordinates + CPixelCoordinates) / 2;
		public Bounds Boundary => ShapeBounds.Of(APixelCoordinates, CPixelCoordinates);
		public bool IsSelected { get; set; }

		public bool IsTapped(PixelCoordinates pixelCoordinates)
		{
			// Both corners go to the service unchanged, and no tap tolerance is added here.
			return _tappedInRectangleBorderService.IsTapped(pixelCoordinates, APixelCoordinates, CPixelCoordinates);
		}
	}
}
