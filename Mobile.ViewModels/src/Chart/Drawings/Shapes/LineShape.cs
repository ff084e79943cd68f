/*
 * A straight line between two pixel points that can be extended without end on either side. Hit
 * testing goes to an injected line service, using either a fixed default tolerance or one the
 * caller gives. Centre and boundary are derived from the endpoints each time they are read.
 */
using Mobile.Domain.Chart;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.Chart.Drawings.Shapes
{
	public sealed class LineShape : ILineShape
	{
		private readonly IIsLineTappedService _isLineTappedService;

		public LineShape(PixelCoordinates startPixelCoordinates, PixelCoordinates endPixelCoordinates,
			ShapeMovingInteractionKind movingInteractionKind, IIsLineTappedService isLineTappedService,
			LineParameters lineParameters, bool extendInfinitelyToLeft = false, bool extendInfinitelyToRight = false)
		{
			StartPixelCoordinates = startPixelCoordinates;
			EndPixelCoordinates = endPixelCoordinates;
			MovingInteractionKind = movingInteractionKind;
			_isLineTappedService = isLineTappedService;
			LineParameters = lineParameters;
			ExtendInfinitelyToLeft = extendInfinitelyToLeft;
			ExtendInfinitelyToRight = extendInfinitelyToRight;
		}

		public PixelCoordinates StartPixelCoordinates { get; set; }
		public PixelCoordinates EndPixelCoordinates { get; set; }
		public LineParameters LineParameters { get; set; }
		public bool ExtendInfinitelyToLeft { get; set; }
		public bool ExtendInfinitelyToRight { get; set; }
		public ShapeMovingInteractionKind MovingInteractionKind { get; }
		public PixelCoordinates CenterPixelCoordinates => (StartPixelCoordinates + EndPixelCoordinates) / 2;
		/// <summary>
		/// The rectangle covers only the two endpoints; the extension flags change the tap test but
		/// not this rectangle.
		/// </summary>
		public Bounds Boundary => ShapeBounds.Of(StartPixelCoordinates, EndPixelCoordinates);
		public bool IsSelected { get; set; }

		public bool IsTapped(PixelCoordinates pixelCoordinates)
		{
			// The default tolerance is 20 passed through ToPixels, the same value the other
			// line-based shapes here use.
			return IsTapped(pixelCoordinates, 20d.ToPixels());
		}

		public bool IsTapped(PixelCoordinates coordinates, double errorDistanceInPixels)
		{
			// Both extension flags are passed on, so a side that is extended is also tested beyond
			// its endpoint.
			return _isLineTappedService.IsTapped(coordinates, errorDistanceInPixels, StartPixelCoordinates, EndPixelCoordinates,
				ExtendInfinitelyToLeft, ExtendInfinitelyToRight);
		}
	}
}
