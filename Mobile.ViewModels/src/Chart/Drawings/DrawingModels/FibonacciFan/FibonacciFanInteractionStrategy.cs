/*
 * Drives a Fibonacci fan on the chart: it builds the fan's rendering model, keeps it in step with
 * the drawing's points, moves its parts and answers taps. All pivot-line work goes to the
 * three-points line strategy and all fan-line work to the fan levels service. Every path that
 * changes the pivot line then calls the levels service, because fan lines are computed from the
 * pivot line shape. Creation always routes through Create, which builds the pivot line from pixel
 * points and then runs a full update.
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

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciFan
{
	/// <summary>
	/// The stored state is the pivot line's start and end; the fan lines are rebuilt from it
	/// after every change.
	/// </summary>
	[Export(InstanceKind.Singleton, "Chart", typeof(IFibonacciFanInteractionStrategy))]
	public sealed class FibonacciFanInteractionStrategy : AbstractRenderingModelInteractionStrategy<IFibonacciFanRenderingModel, IUIThreadFibonacciFan>,
	                                                      IFibonacciFanInteractionStrategy
	{
		private readonly IThreePointsLineInteractionStrategy _threePointsLineInteractionStrategy;
		private readonly IFibonacciFanLevelsService _fanLevelsService;
		private readonly ILineParametersFactory _lineParametersFactory;
		/// <summary>
		/// Used only for copies: it supplies the pixel start and end for the new model from the
		/// original drawing's points.
		/// </summary>
		private readonly IDuplicateTwoPointsRenderingModelService _duplicateTwoPointsRenderingModelService;

		public FibonacciFanInteractionStrategy(IThreePointsLineInteractionStrategy threePointsLineInteractionStrategy,
			IFibonacciFanLevelsService fanLevelsService, ILineParametersFactory lineParametersFactory,
			IDuplicateTwoPointsRenderingModelService duplicateTwoPointsRenderingModelService)
			: base(UIThreadDrawingType.FibonacciFan)
		{
			_threePointsLineInteractionStrategy = threePointsLineInteractionStrategy;
			_fanLevelsService = fanLevelsService;
			_lineParametersFactory = lineParametersFactory;
			_duplicateTwoPointsRenderingModelService = duplicateTwoPointsRenderingModelService;
		}

		/// <summary>
		/// Screen bounds are not needed here; the drawing's stored points are converted to pixels
		/// and passed to Create.
		/// </summary>
		public override IFibonacciFanRenderingModel CreateRenderingModel(IUIThreadFibonacciFan drawing, Bounds screenBounds,
			IUIThreadTransformationsProvider transformationsProvider, IThreadSafeChartSymbol threadSafeSymbol)
		{
			return Create(drawing, transformationsProvider.GetPixelCoordinates(drawing.StartPoint),
				transformationsProvider.GetPixelCoordinates(drawing.EndPoint), threadSafeSymbol, transformationsProvider);
		}

		public override IFibonacciFanRenderingModel CreateRenderingModelForDuplicatedDrawing(IUIThreadFibonacciFan newUIThreadDrawing,
			IUIThreadFibonacciFan originalUIThreadDrawing, Bounds screenBounds, IUIThreadTransformationsProvider transformationsProvider,
			IThreadSafeChartSymbol threadSafeSymbol)
		{
			return _duplicateTwoPointsRenderingModelService.Duplicate(transformationsProvider, originalUIThreadDrawing.StartPoint,
				originalUIThreadDrawing.EndPoint, (start, end) => Create(newUIThreadDrawing, start, end, threadSafeSymbol, transformationsProvider));
		}

		/// <summary>
		/// The pivot line is restyled before the levels are rebuilt, since the levels service reads
		/// the pivot line shape. Opacity and the lock flag are then copied from the drawing.
		/// </summary>
		public override void UpdateRenderingModel(IFibonacciFanRenderingModel renderingModel, IUIThreadFibonacciFan uiThreadDrawing,
			IUIThreadTransformationsProvider uiThreadTransformationsProvider, Bounds screenBounds)
		{
			_threePointsLineInteractionStrategy.UpdateRenderingModel(renderingModel.PivotLineModel, false,
				_lineParametersFactory.CreateForPivotLine(uiThreadDrawing));
			_fanLevelsService.UpdateRenderingModel(renderingModel, uiThreadDrawing, uiThreadTransformationsProvider);
			renderingModel.OpacityPercent = uiThreadDrawing.OpacityPercent;
			renderingModel.IsLocked = uiThreadDrawing.IsLocked;
		}

		/// <summary>
		/// Converts the two pivot markers' pixel positions back to chart points and writes price
		/// and time into the drawing's existing point objects, so anything holding those objects
		/// sees the change. Only the pivot line is stored, and fan lines are not written back.
		/// </summary>
		public override void UpdateDrawingPoints(IFibonacciFanRenderingModel renderingModel, IUIThreadFibonacciFan uiThreadDrawing,
			IUIThreadTransformationsProvider uiThreadTransformationsProvider)
		{
			var start = uiThreadTransformationsProvider.GetPoint(renderingModel.PivotLineModel.StartMarkerShape.PixelCoordinates);
			var end = uiThreadTransformationsProvider.GetPoint(renderingModel.PivotLineModel.EndMarkerShape.PixelCoordinates);
			uiThreadDrawing.StartPoint.Price = start.Price;
			uiThreadDrawing.StartPoint.DateTime = start.DateTime;
			uiThreadDrawing.EndPoint.Price = end.Price;
			uiThreadDrawing.EndPoint.DateTime = end.DateTime;
		}

		/// <summary>
		/// Only the pivot line's parts are moved. Fan lines are then recomputed; skipping
		/// AdjustLevels would leave them at their old positions.
		/// </summary>
		public override void MoveShape(IFibonacciFanRenderingModel renderingModel, IShape shape, PixelCoordinates newCenterCoordinates,
			IUIThreadTransformationsProvider transformationsProvider, Bounds screenBounds)
		{
			_threePointsLineInteractionStrategy.MoveShape(renderingModel.PivotLineModel, shape, newCenterCoordinates);
			_fanLevelsService.AdjustLevels(renderingModel, transformationsProvider);
		}

		/// <summary>
		/// Reprojects the stored start and end after the chart's pixel mapping changes, then
		/// re-lays the fan lines on the new pivot line.
		/// </summary>
		public override void HandleTransformationChanges(IFibonacciFanRenderingModel renderingModel, IUIThreadFibonacciFan uiThreadDrawing,
			IUIThreadTransformationsProvider transformationsProvider, Bounds screenBounds)
		{
			_threePointsLineInteractionStrategy.HandleTransformationChanges(renderingModel.PivotLineModel, uiThreadDrawing.StartPoint,
				uiThreadDrawing.EndPoint, transformationsProvider);
			_fanLevelsService.AdjustLevels(renderingModel, transformationsProvider);
		}

		/// <summary>
		/// Only pivot-line parts can be hit; fan lines are never returned as tapped shapes.
		/// </summary>
		public override IShape GetTappedShape(IFibonacciFanRenderingModel renderingModel, PixelCoordinates pixelCoordinates)
		{
			return _threePointsLineInteractionStrategy.GetTappedShape(renderingModel.PivotLineModel, pixelCoordinates);
		}

		private IFibonacciFanRenderingModel Create(IUIThreadFibonacciFan drawing, PixelCoordinates start, PixelCoordinates end,
			IThreadSafeChartSymbol threadSafeSymbol, IUIThreadTransformationsProvider transformationsProvider)
		{
			var renderingModel = new FibonacciFanRenderingModel(drawing.DrawingId,
				_threePointsLineInteractionStrategy.CreateRenderingModel(start, end), threadSafeSymbol);
			// Default bounds are passed because UpdateRenderingModel never reads its screen bounds
			// argument.
			UpdateRenderingModel(renderingModel, drawing, transformationsProvider, default(Bounds));
			return renderingModel;
		}
	}
}
