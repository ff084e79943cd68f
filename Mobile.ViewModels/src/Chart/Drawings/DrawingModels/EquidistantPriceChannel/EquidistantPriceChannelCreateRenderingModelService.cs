/*
 * Builds a channel's rendering model. One overload takes pixel ends and a pixel distance. The
 * other reads the drawing's start and end points through the transformations provider, gets the
 * pixel gap from the distance service and then calls the first. The result has its geometry, frame
 * and lock flag set, while the additional line and the frame start with LineParameters.Default.
 */
using Core.Container.Attributes;
using Mobile.Domain.Chart;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.EquidistantPriceChannel
{
	[Export(InstanceKind.SingleInstance, typeof(IEquidistantPriceChannelCreateRenderingModelService))]
	public sealed class EquidistantPriceChannelCreateRenderingModelService : IEquidistantPriceChannelCreateRenderingModelService
	{
		private readonly IThreePointsLineInteractionStrategy _threePointsLineInteractionStrategy;
		private readonly IEquidistantPriceChannelAdditionalLineInteractionStrategy _additionalLineInteractionStrategy;
		private readonly IEquidistantPriceChannelAdjustFrameService _adjustFrameService;
		private readonly IEquidistantPriceChannelCalculateDistanceInPixelsService _calculateDistanceInPixelsService;
		private readonly IBeamAngleService _beamAngleService;

		public EquidistantPriceChannelCreateRenderingModelService(IThreePointsLineInteractionStrategy threePointsLineInteractionStrategy,
			IEquidistantPriceChannelAdditionalLineInteractionStrategy additionalLineInteractionStrategy,
			IEquidistantPriceChannelAdjustFrameService adjustFrameService,
			IEquidistantPriceChannelCalculateDistanceInPixelsService calculateDistanceInPixelsService,
			IBeamAngleService beamAngleService)
		{
			_threePointsLineInteractionStrategy = threePointsLineInteractionStrategy;
			_additionalLineInteractionStrategy = additionalLineInteractionStrategy;
			_adjustFrameService = adjustFrameService;
			_calculateDistanceInPixelsService = calculateDistanceInPixelsService;
			_beamAngleService = beamAngleService;
		}

		public IEquidistantPriceChannelRenderingModel CreateRenderingModel(IUIThreadEquidistantPriceChannel uiThreadEquidistantPriceChannel,
			PixelCoordinates startPixelCoordinates, PixelCoordinates endPixelCoordinates, double distanceToAdditionalLineInPixels)
		{
			// The additional line uses the main line's X values with each Y shifted by the pixel
			// distance. A start of (100, 200), an end of (300, 150) and a distance of 40 give
			// (100, 240) and (300, 190).
			var renderingModel = new EquidistantPriceChannelRenderingModel(uiThreadEquidistantPriceChannel.DrawingId,
				_threePointsLineInteractionStrategy.CreateRenderingModel(startPixelCoordinates, endPixelCoordinates),
				_additionalLineInteractionStrategy.CreateRenderingModel(
					new PixelCoordinates(startPixelCoordinates.X, startPixelCoordinates.Y + distanceToAdditionalLineInPixels),
					new PixelCoordinates(endPixelCoordinates.X, endPixelCoordinates.Y + distanceToAdditionalLineInPixels)),
				new EquidistantPriceChannelFrameShape(LineParameters.Default),
				_beamAngleService.CreateTextShape(startPixelCoordinates, endPixelCoordinates, uiThreadEquidistantPriceChannel));
			// The frame is created without positions, so it must be adjusted after both lines
			// exist.
			_adjustFrameService.AdjustFrame(renderingModel);
			// Only the lock flag is copied here; style and extension are left to
			// UpdateRenderingModel in the interaction strategy.
			renderingModel.IsLocked = uiThreadEquidistantPriceChannel.IsLocked;
			return renderingModel;
		}

		/// <summary>
		/// Converts the stored points to pixels and asks the distance service for the gap under the
		/// current transformations.
		/// </summary>
		public IEquidistantPriceChannelRenderingModel CreateRenderingModel(IUIThreadEquidistantPriceChannel uiThreadEquidistantPriceChannel,
			Bounds screenBounds, IUIThreadTransformationsProvider uiThreadTransformationsProvider)
		{
			return CreateRenderingModel(uiThreadEquidistantPriceChannel,
				uiThreadTransformationsProvider.GetPixelCoordinates(uiThreadEquidistantPriceChannel.StartPoint),
				uiThreadTransformationsProvider.GetPixelCoordinates(uiThreadEquidistantPriceChannel.EndPoint),
				_calculateDistanceInPixelsService.Calculate(uiThreadEquidistantPriceChannel, uiThreadTransformationsProvider));
		}
	}
}
