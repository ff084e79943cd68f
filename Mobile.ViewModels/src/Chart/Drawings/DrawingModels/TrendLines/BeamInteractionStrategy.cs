/*
 * Holds the interaction logic for beams and arrow lines, built around a line model with start,
 * middle and end markers plus an angle label. Pixel positions come from the drawing's chart points
 * through the transformations provider. Drags go to the line strategy, and OnLineMoved then
 * refreshes the shapes that depend on the line. UpdateDrawingPoints writes the marker positions
 * back into the drawing's chart points. Subclasses supply CreateModel and may extend OnLineMoved
 * with further shapes.
 */
using Core.Container.Attributes;
using Mobile.Domain.Drawings;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Panels.Drawings;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines
{
	/// <summary>
	/// Shared by the beam and the arrow line: the stored state is the start and end point; the
	/// line, its markers and the angle label follow them.
	/// </summary>
	public abstract class BeamInteractionStrategyBase<TRenderingModel, TDrawing> : AbstractRenderingModelInteractionStrategy<TRenderingModel, TDrawing>
		where TRenderingModel : class, IBeamRenderingModel
		where TDrawing : class, IUIThreadBeamBase
	{
		/// <summary>
		/// Protected so that subclasses can reach the line and label services from their own
		/// overrides.
		/// </summary>
		protected readonly IThreePointsLineInteractionStrategy LineInteractionStrategy;
		protected readonly IBeamAngleService BeamAngleService;
		private readonly ILineParametersFactory _lineParametersFactory;
		private readonly IDuplicateTwoPointsRenderingModelService _duplicateTwoPointsRenderingModelService;

		protected BeamInteractionStrategyBase(UIThreadDrawingType drawingType, IThreePointsLineInteractionStrategy lineInteractionStrategy,
			IBeamAngleService beamAngleService, ILineParametersFactory lineParametersFactory,
			IDuplicateTwoPointsRenderingModelService duplicateTwoPointsRenderingModelService) : base(drawingType)
		{
			LineInteractionStrategy = lineInteractionStrategy;
			BeamAngleService = beamAngleService;
			_lineParametersFactory = lineParametersFactory;
			_duplicateTwoPointsRenderingModelService = duplicateTwoPointsRenderingModelService;
		}

		public TRenderingModel Create(TDrawing drawing, PixelCoordinates start, PixelCoordinates end)
		{
			// The line model is built first. The label is built from the same start and end, and
			// the subclass then wraps both in its concrete model.
			var lineModel = LineInteractionStrategy.CreateRenderingModel(start, end);
			var renderingModel = CreateModel(drawing, lineModel, BeamAngleService.CreateTextShape(start, end, drawing), start, end);
			// Style is applied through the virtual UpdateRenderingModel with a null provider and
			// default bounds. The base version uses neither, and overrides must not rely on them
			// while a model is being created.
			UpdateRenderingModel(renderingModel, drawing, null, default(Bounds));
			return renderingModel;
		}

		protected abstract TRenderingModel CreateModel(TDrawing drawing, IThreePointsLineModel lineModel, ITextShape textShape,
			PixelCoordinates start, PixelCoordinates end);

		protected virtual void OnLineMoved(TRenderingModel renderingModel)
		{
			// By default only the label follows the line: it moves to the end marker and its angle
			// text is recomputed.
			BeamAngleService.AdjustTextShapeToEndPoint(renderingModel.TextShape, renderingModel.LineModel);
		}

		public override TRenderingModel CreateRenderingModel(TDrawing drawing, Bounds screenBounds,
			IUIThreadTransformationsProvider transformationsProvider, IThreadSafeChartSymbol threadSafeSymbol)
		{
			// Only the two stored chart points are used; screenBounds and the symbol take no part.
			return Create(drawing, transformationsProvider.GetPixelCoordinates(drawing.StartPoint),
				transformationsProvider.GetPixelCoordinates(drawing.EndPoint));
		}

		public override TRenderingModel CreateRenderingModelForDuplicatedDrawing(TDrawing newUIThreadDrawing, TDrawing originalUIThreadDrawing,
			Bounds screenBounds, IUIThreadTransformationsProvider transformationsProvider, IThreadSafeChartSymbol threadSafeSymbol)
		{
			// The duplicate service derives the pixel positions from the original drawing's points
			// and calls back into Create with the new drawing, so the copy takes its style and
			// lock state from newUIThreadDrawing.
			return _duplicateTwoPointsRenderingModelService.Duplicate(transformationsProvider, originalUIThreadDrawing.StartPoint,
				originalUIThreadDrawing.EndPoint, (start, end) => Create(newUIThreadDrawing, start, end));
		}

		public override void UpdateRenderingModel(TRenderingModel renderingModel, TDrawing uiThreadDrawing,
			IUIThreadTransformationsProvider uiThreadTransformationsProvider, Bounds screenBounds)
		{
			// Extend-to-infinity and line parameters are reapplied on every update, together with
			// label visibility, colour and the lock flag; marker positions are not changed here.
			LineInteractionStrategy.UpdateRenderingModel(renderingModel.LineModel, uiThreadDrawing.ExtendToInfinity,
				_lineParametersFactory.CreateFromDrawing(uiThreadDrawing));
			BeamAngleService.AdjustTextShape(renderingModel.TextShape, uiThreadDrawing);
			renderingModel.IsLocked = uiThreadDrawing.IsLocked;
		}

		public override void UpdateDrawingPoints(TRenderingModel renderingModel, TDrawing uiThreadDrawing,
			IUIThreadTransformationsProvider uiThreadTransformationsProvider)
		{
			// Converts the marker pixels back to price and time. Each field is written into the
			// drawing's existing point objects rather than replacing those objects.
			var start = uiThreadTransformationsProvider.GetPoint(renderingModel.LineModel.StartMarkerShape.PixelCoordinates);
			var end = uiThreadTransformationsProvider.GetPoint(renderingModel.LineModel.EndMarkerShape.PixelCoordinates);
			uiThreadDrawing.StartPoint.Price = start.Price;
			uiThreadDrawing.StartPoint.DateTime = start.DateTime;
			uiThreadDrawing.EndPoint.Price = end.Price;
			uiThreadDrawing.EndPoint.DateTime = end.DateTime;
		}

		public override void MoveShape(TRenderingModel renderingModel, IShape shape, PixelCoordinates newCenterCoordinates,
			IUIThreadTransformationsProvider transformationsProvider, Bounds screenBounds)
		{
			// The line strategy moves the touched marker first, and OnLineMoved then brings the
			// label and any subclass shapes into line with it.
			LineInteractionStrategy.MoveShape(renderingModel.LineModel, shape, newCenterCoordinates);
			OnLineMoved(renderingModel);
		}

		public override void HandleTransformationChanges(TRenderingModel renderingModel, TDrawing uiThreadDrawing,
			IUIThreadTransformationsProvider transformationsProvider, Bounds screenBounds)
		{
			// After zooming or scrolling, the markers are recomputed from the stored chart points,
			// and the dependent shapes are refreshed in the same way as after a drag.
			LineInteractionStrategy.HandleTransformationChanges(renderingModel.LineModel, uiThreadDrawing.StartPoint, uiThreadDrawing.EndPoint,
				transformationsProvider);
			OnLineMoved(renderingModel);
		}

		public override IShape GetTappedShape(TRenderingModel renderingModel, PixelCoordinates pixelCoordinates)
		{
			// Only the line model's shapes are hit-tested; the angle label is never returned as
			// the tapped shape.
			return LineInteractionStrategy.GetTappedShape(renderingModel.LineModel, pixelCoordinates);
		}
	}

	[Export(InstanceKind.Singleton, "Chart", typeof(IBeamInteractionStrategy))]
	public sealed class BeamInteractionStrategy : BeamInteractionStrategyBase<IBeamRenderingModel, IUIThreadBeam>, IBeamInteractionStrategy
	{
		public BeamInteractionStrategy(IThreePointsLineInteractionStrategy lineInteractionStrategy, IBeamAngleService beamAngleService,
			ILineParametersFactory lineParametersFactory, IDuplicateTwoPointsRenderingModelService duplicateTwoPointsRenderingModelService)
			: base(UIThreadDrawingType.Beam, lineInteractionStrategy, beamAngleService, lineParametersFactory, duplicateTwoPointsRenderingModelService)
		{
		}

		protected override IBeamRenderingModel CreateModel(IUIThreadBeam drawing, IThreePointsLineModel lineModel, ITextShape textShape,
			PixelCoordinates start, PixelCoordinates end)
		{
			// A plain beam adds nothing beyond the line and its angle label.
			return new BeamRenderingModel(drawing.DrawingId, lineModel, textShape);
		}
	}
}
