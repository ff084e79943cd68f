/*
 * Builds and maintains the channel's additional line, which is a vertically moving line shape plus
 * one middle marker. Creation places both from pixel ends with default line parameters.
 * UpdateRenderingModel later applies the drawing's style and extension, and
 * HandleTransformationChanges rebuilds the positions from the main line's chart points shifted by
 * the channel's price distance.
 */
using Core.Container.Attributes;
using Mobile.Domain.Chart;
using Mobile.Domain.Drawings;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.EquidistantPriceChannel
{
	/// <summary>
	/// The channel's second line: parallel to the main line, DistanceInPrice away from it, with one
	/// marker in the middle that moves it up and down.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(IEquidistantPriceChannelAdditionalLineInteractionStrategy))]
	public sealed class EquidistantPriceChannelAdditionalLineInteractionStrategy : IEquidistantPriceChannelAdditionalLineInteractionStrategy
	{
		private readonly IIsLineTappedService _isLineTappedService;
		/// <summary>
		/// Both tap tolerances are converted to pixels once, when this singleton is built.
		/// </summary>
		private readonly double _maxDotsTapDistanceInPixels = ChartConstants.DotsTapDistanceInDiu.ToPixels();
		private readonly double _maxLineTapDistanceInPixels = ChartConstants.LinesTapDistanceInDiu.ToPixels();

		public EquidistantPriceChannelAdditionalLineInteractionStrategy(IIsLineTappedService isLineTappedService)
		{
			_isLineTappedService = isLineTappedService;
		}

		public IEquidistantPriceChannelAdditionalLineModel CreateRenderingModel(PixelCoordinates startCoordinates, PixelCoordinates endCoordinates)
		{
			// The marker starts at the midpoint of the two ends, which is where
			// HandleTransformationChanges also keeps it.
			return new EquidistantPriceChannelAdditionalLineModel(
				new LineShape(startCoordinates, endCoordinates, ShapeMovingInteractionKind.MoveVertically, _isLineTappedService, LineParameters.Default),
				new DotShape((startCoordinates + endCoordinates) / 2, ShapeMovingInteractionKind.MoveVertically, AnchorKind.OnlyVertical));
		}

		public void UpdateRenderingModel(IEquidistantPriceChannelAdditionalLineModel renderingModel, bool extendToInfinity, LineParameters lineParameters)
		{
			var line = renderingModel.LineShape;
			// Equal X counts as pointing right. With a start X of 100 and an end X of 40 the end
			// is to the left, so an infinite line extends left only.
			var endIsRight = line.EndPixelCoordinates.X >= line.StartPixelCoordinates.X;
			line.LineParameters = lineParameters;
			line.ExtendInfinitelyToRight = extendToInfinity && endIsRight;
			line.ExtendInfinitelyToLeft = extendToInfinity && !endIsRight;
			// The marker takes the line's colour.
			renderingModel.MiddleMarkerShape.Argb = lineParameters.Argb;
		}

		public IShape GetTappedShape(IEquidistantPriceChannelAdditionalLineModel renderingModel, PixelCoordinates pixelCoordinates)
		{
			// The marker is tested first, with the dot tolerance, so a tap near the middle picks
			// the marker over the line beneath it. A miss on both gives null.
			if (renderingModel.MiddleMarkerShape.Boundary.Contains(pixelCoordinates, _maxDotsTapDistanceInPixels))
			{
				return renderingModel.MiddleMarkerShape;
			}
			return renderingModel.LineShape.IsTapped(pixelCoordinates, _maxLineTapDistanceInPixels) ? renderingModel.LineShape : null;
		}

		public void HandleTransformationChanges(IEquidistantPriceChannelAdditionalLineModel renderingModel, IPoint startPoint, IPoint endPoint,
			double distanceInPrice, IUIThreadTransformationsProvider transformationsProvider)
		{
			// Each end keeps the main point's time and adds distanceInPrice to its price, and a
			// missing price or time falls back to the type's default. With a start price of 100
			// and a distance of 5, the additional start lies at price 105 at the same time.
			var start = transformationsProvider.GetPixelCoordinates(startPoint.Price.GetValueOrDefault() + distanceInPrice, startPoint.DateTime.GetValueOrDefault());
			var end = transformationsProvider.GetPixelCoordinates(endPoint.Price.GetValueOrDefault() + distanceInPrice, endPoint.DateTime.GetValueOrDefault());
			renderingModel.LineShape.StartPixelCoordinates = start;
			renderingModel.LineShape.EndPixelCoordinates = end;
			renderingModel.MiddleMarkerShape.PixelCoordinates = (start + end) / 2;
		}
	}
}
