/*
 * Ties the channel's parts together as one drawing: a main three-point line, an additional line,
 * the band between them and an angle text shape. Creation and duplication build the geometry
 * through the create service and then always run UpdateRenderingModel, which applies one set of
 * line parameters and the extension flag to all three parts. Drags go to the move service.
 * UpdateDrawingPoints writes the main markers back as chart points and the gap back as
 * DistanceInPrice, and HandleTransformationChanges rebuilds the pixel positions from those stored
 * values.
 */
using Core.Container.Attributes;
using Mobile.Domain.Drawings;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Panels.Drawings;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.EquidistantPriceChannel
{
	/// <summary>
	/// The stored state is the main line's start and end and the channel's width in price.
	/// </summary>
	[Export(InstanceKind.Singleton, "Chart", typeof(IEquidistantPriceChannelInteractionStrategy))]
	public sealed class EquidistantPriceChannelInteractionStrategy
		: AbstractRenderingModelInteractionStrategy<IEquidistantPriceChannelRenderingModel, IUIThreadEquidistantPriceChannel>,
		  IEquidistantPriceChannelInteractionStrategy
	{
		private readonly IEquidistantPriceChannelCreateRenderingModelService _createRenderingModelService;
		private readonly IThreePointsLineInteractionStrategy _threePointsLineInteractionStrategy;
		private readonly IEquidistantPriceChannelAdditionalLineInteractionStrategy _additionalLineInteractionStrategy;
		private readonly IEquidistantPriceChannelFrameInteractionStrategy _frameInteractionStrategy;
		private readonly IEquidistantPriceChannelMoveShapeService _moveShapeService;
		private readonly IEquidistantPriceChannelAdjustFrameService _adjustFrameService;
		private readonly IEquidistantPriceChannelCalculateDistanceInPixelsService _calculateDistanceInPixelsService;
		private readonly IBeamAngleService _beamAngleService;
		private readonly ILineParametersFactory _lineParametersFactory;
		private readonly IDuplicateTwoPointsRenderingModelService _duplicateTwoPointsRenderingModelService;

		public EquidistantPriceChannelInteractionStrategy(IEquidistantPriceChannelCreateRenderingModelService createRenderingModelService,
			IThreePointsLineInteractionStrategy threePointsLineInteractionStrategy,
			IEquidistantPriceChannelAdditionalLineInteractionStrategy additionalLineInteractionStrategy,
			IEquidistantPriceChannelFrameInteractionStrategy frameInteractionStrategy,
			IEquidistantPriceChannelMoveShapeService moveShapeService,
			IEquidistantPriceChannelAdjustFrameService adjustFrameService,
			IEquidistantPriceChannelCalculateDistanceInPixelsService calculateDistanceInPixelsService,
			IBeamAngleService beamAngleService,
			ILineParametersFactory lineParametersFactory,
			IDuplicateTwoPointsRenderingModelService duplicateTwoPointsRenderingModelService)
			: base(UIThreadDrawingType.EquidistantPriceChannel)
		{
			_createRenderingModelService = createRenderingModelService;
			_threePointsLineInteractionStrategy = threePointsLineInteractionStrategy;
			_additionalLineInteractionStrategy = additionalLineInteractionStrategy;
			_frameInteractionStrategy = frameInteractionStrategy;
			_moveShapeService = moveShapeService;
			_adjustFrameService = adjustFrameService;
			_calculateDistanceInPixelsService = calculateDistanceInPixelsService;
			_beamAngleService = beamAngleService;
			_lineParametersFactory = lineParametersFactory;
			_duplicateTwoPointsRenderingModelService = duplicateTwoPointsRenderingModelService;
		}

		public override IEquidistantPriceChannelRenderingModel CreateRenderingModel(IUIThreadEquidistantPriceChannel drawing, Bounds screenBounds,
			IUIThreadTransformationsProvider transformationsProvider, IThreadSafeChartSymbol threadSafeSymbol)
		{
			// The create service leaves the additional line and the frame with default parameters
			// and no extension, so this update is needed before the model matches the drawing.
			var renderingModel = _createRenderingModelService.CreateRenderingModel(drawing, screenBounds, transformationsProvider);
			UpdateRenderingModel(renderingModel, drawing, transformationsProvider, screenBounds);
			return renderingModel;
		}

		public override IEquidistantPriceChannelRenderingModel CreateRenderingModelForDuplicatedDrawing(IUIThreadEquidistantPriceChannel newUIThreadDrawing,
			IUIThreadEquidistantPriceChannel originalUIThreadDrawing, Bounds screenBounds, IUIThreadTransformationsProvider transformationsProvider,
			IThreadSafeChartSymbol threadSafeSymbol)
		{
			// The pixel gap comes from the original, and only the two main ends are shifted. The
			// copy's additional line therefore sits at the same pixel offset from its shifted
			// start.
			var distance = _calculateDistanceInPixelsService.Calculate(originalUIThreadDrawing, transformationsProvider);
			var renderingModel = _duplicateTwoPointsRenderingModelService.Duplicate(transformationsProvider, originalUIThreadDrawing.StartPoint,
				originalUIThreadDrawing.EndPoint,
				(start, end) => _createRenderingModelService.CreateRenderingModel(newUIThreadDrawing, start, end, distance));
			UpdateRenderingModel(renderingModel, newUIThreadDrawing, transformationsProvider, screenBounds);
			return renderingModel;
		}

		public override void UpdateRenderingModel(IEquidistantPriceChannelRenderingModel renderingModel, IUIThreadEquidistantPriceChannel uiThreadDrawing,
			IUIThreadTransformationsProvider uiThreadTransformationsProvider, Bounds screenBounds)
		{
			// One LineParameters value is built and shared by the main line, the additional line
			// and the frame, so after each update all three carry the same style.
			var lineParameters = _lineParametersFactory.CreateFromDrawing(uiThreadDrawing);
			_threePointsLineInteractionStrategy.UpdateRenderingModel(renderingModel.MainThreePointsLineModel, uiThreadDrawing.ExtendToInfinity, lineParameters);
			_additionalLineInteractionStrategy.UpdateRenderingModel(renderingModel.AdditionalLineModel, uiThreadDrawing.ExtendToInfinity, lineParameters);
			_frameInteractionStrategy.UpdateRenderingModelSettings(renderingModel.FrameShape, uiThreadDrawing.ExtendToInfinity, lineParameters);
			// The angle text takes the drawing's settings here, while its position is set in
			// HandleTransformationChanges.
			_beamAngleService.AdjustTextShape(renderingModel.TextShape, uiThreadDrawing);
			renderingModel.IsLocked = uiThreadDrawing.IsLocked;
		}

		public override void UpdateDrawingPoints(IEquidistantPriceChannelRenderingModel renderingModel, IUIThreadEquidistantPriceChannel uiThreadDrawing,
			IUIThreadTransformationsProvider uiThreadTransformationsProvider)
		{
			var main = renderingModel.MainThreePointsLineModel;
			// Only the main markers are converted to chart points; the additional line's chart
			// position is kept as a price distance rather than as points of its own.
			var start = uiThreadTransformationsProvider.GetPoint(main.StartMarkerShape.PixelCoordinates);
			var end = uiThreadTransformationsProvider.GetPoint(main.EndMarkerShape.PixelCoordinates);
			uiThreadDrawing.StartPoint.Price = start.Price;
			uiThreadDrawing.StartPoint.DateTime = start.DateTime;
			uiThreadDrawing.EndPoint.Price = end.Price;
			uiThreadDrawing.EndPoint.DateTime = end.DateTime;
			// The gap is the price at the additional line's start Y minus the price at the main
			// start Y, so it is signed. If pixel Y 240 maps to price 105 and Y 200 maps to price
			// 110, DistanceInPrice is -5.
			uiThreadDrawing.DistanceInPrice =
				uiThreadTransformationsProvider.GetPriceByPixel(renderingModel.AdditionalLineModel.LineShape.StartPixelCoordinates.Y)
				- uiThreadTransformationsProvider.GetPriceByPixel(main.StartMarkerShape.PixelCoordinates.Y);
		}

		public override void MoveShape(IEquidistantPriceChannelRenderingModel renderingModel, IShape shape, PixelCoordinates newCenterCoordinates,
			IUIThreadTransformationsProvider transformationsProvider, Bounds screenBounds)
		{
			// All drag geometry lives in the move service; the drawing's stored points are written
			// separately by UpdateDrawingPoints.
			_moveShapeService.MoveShape(renderingModel, shape, newCenterCoordinates);
		}

		public override void HandleTransformationChanges(IEquidistantPriceChannelRenderingModel renderingModel,
			IUIThreadEquidistantPriceChannel uiThreadDrawing, IUIThreadTransformationsProvider transformationsProvider, Bounds screenBounds)
		{
			// Both lines are rebuilt from stored values first: the main line from its points, and
			// the additional line from the same points shifted by DistanceInPrice.
			_threePointsLineInteractionStrategy.HandleTransformationChanges(renderingModel.MainThreePointsLineModel, uiThreadDrawing.StartPoint,
				uiThreadDrawing.EndPoint, transformationsProvider);
			_additionalLineInteractionStrategy.HandleTransformationChanges(renderingModel.AdditionalLineModel, uiThreadDrawing.StartPoint,
				uiThreadDrawing.EndPoint, uiThreadDrawing.DistanceInPrice, transformationsProvider);
			// The frame copies the lines' ends, so this call must follow both line updates, or
			// taps would be tested against the old positions.
			_adjustFrameService.AdjustFrame(renderingModel);
			// The angle text is then moved to the main line's middle point.
			_beamAngleService.AdjustTextShapeToMiddlePoint(renderingModel.TextShape, renderingModel.MainThreePointsLineModel);
		}

		/// <summary>
		/// Markers come first, then the lines, then the band between them.
		/// </summary>
		public override IShape GetTappedShape(IEquidistantPriceChannelRenderingModel renderingModel, PixelCoordinates pixelCoordinates)
		{
			// The main line's dots are checked before anything of the additional line, and the
			// additional line's marker before its line, so overlapping handles resolve to the main
			// markers. The band comes last, so a tap on a line edge returns the line rather than
			// the frame, and a miss everywhere gives null.
			return _threePointsLineInteractionStrategy.GetTappedShapeOnlyDots(renderingModel.MainThreePointsLineModel, pixelCoordinates)
			       ?? _additionalLineInteractionStrategy.GetTappedShape(renderingModel.AdditionalLineModel, pixelCoordinates)
			       ?? _threePointsLineInteractionStrategy.GetTappedShape(renderingModel.MainThreePointsLineModel, pixelCoordinates)
			       ?? (_frameInteractionStrategy.IsTapped(renderingModel.FrameShape, pixelCoordinates) ? renderingModel.FrameShape : null);
		}
	}
}
