/*
 * A triangle frame defined by three pixel points, with line styling and an opacity; the hit test
 * checks each edge through an injected line service. Centre and boundary are recomputed from the
 * three corners whenever they are read.
 */
using Mobile.Domain.Chart;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.Chart.Drawings.Shapes
{
	/// <summary>
	/// Hit on any of the three edges, within the tap tolerance.
	/// </summary>
	public sealed class TriangleFrameShape : ITriangleFrameShape
	{
		private readonly IIsLineTappedService _isLineTappedService;

		public TriangleFrameShape(PixelCoordinates pixelACoordinates, PixelCoordinates pixelBCoordinates, PixelCoordinates pixelCCoordinates,
			ShapeMovingInteractionKind movingInteractionKind, IIsLineTappedService isLineTappedService, LineParameters lineParameters)
		{
			PixelACoordinates = pixelACoordinates;
			PixelBCoordinates = pixelBCoordinates;
			PixelCCoordinates = pixelCCoordinates;
			MovingInteractionKind = movingInteractionKind;
			_isLineTappedService = isLineTappedService;
			LineParameters = lineParameters;
		}

		public PixelCoordinates PixelACoordinates { get; set; }
		public PixelCoordinates PixelBCoordinates { get; set; }
		public PixelCoordinates PixelCCoordinates { get; set; }
		public LineParameters LineParameters { get; set; }
		public int OpacityPercent { get; set; }
		public ShapeMovingInteractionKind MovingInteractionKind { get; }
		/// <summary>
		/// This is the mean of the corners: for example, A (0, 0), B (30, 0) and C (0, 60) give
		/// (10, 20).
		/// </summary>
		public PixelCoordinates CenterPixelCoordinates => (PixelACoordinates + PixelBCoordinates + PixelCCoordinates) / 3;
		public Bounds Boundary => ShapeBounds.Of(PixelACoordinates, PixelBCoordinates, PixelCCoordinates);
		public bool IsSelected { get; set; }

		public bool IsTapped(PixelCoordinates pixelCoordinates)
		{
			// One tolerance, 20 passed through ToPixels, is shared by all three edge tests.
			var tolerance = 20d.ToPixels();
			// Edges AB, BC and CA are tried in turn, and the first hit ends the check. Passing
			// false for both extension flags keeps each edge from running past its corners.
			return _isLineTappedService.IsTapped(pixelCoordinates, tolerance, PixelACoordinates, PixelBCoordinates, false, false)
			       || _isLineTappedService.IsTapped(pixelCoordinates, tolerance, PixelBCoordinates, PixelCCoordinates, false, false)
			       || _isLineTappedService.IsTapped(pixelCoordinates, tolerance, PixelCCoordinates, PixelACoordinates, false, false);
		}
	}
}
