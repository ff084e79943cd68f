/*
 * Interaction strategy for arrow lines. It takes all of the beam behaviour from the base class and
 * adds an arrow head shape. Whenever the base applies drawing settings, the head's colour and
 * width are refreshed as well. Whenever the line moves, whether by a drag or a transformation
 * change, the head is recomputed from the line's current start and end markers.
 */
using Core.Container.Attributes;
using Mobile.Domain.Drawings;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Panels.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines
{
	/// <summary>
	/// A beam with an arrow head on its end point.
	/// </summary>
	[Export(InstanceKind.Singleton, "Chart", typeof(IArrowLineInteractionStrategy))]
	public sealed class ArrowLineInteractionStrategy : BeamInteractionStrategyBase<IArrowLineRenderingModel, IUIThreadArrowLine>,
	                                                   IArrowLineInteractionStrategy
	{
		private readonly IArrowCalculationService _arrowCalculationService;

		public ArrowLineInteractionStrategy(IThreePointsLineInteractionStrategy lineInteractionStrategy, IBeamAngleService beamAngleService,
			ILineParametersFactory lineParametersFactory, IDuplicateTwoPointsRenderingModelService duplicateTwoPointsRenderingModelService,
			IArrowCalculationService arrowCalculationService)
			: base(UIThreadDrawingType.ArrowLine, lineInteractionStrategy, beamAngleService, lineParametersFactory, duplicateTwoPointsRenderingModelService)
		{
			_arrowCalculationService = arrowCalculationService;
		}

		protected override IArrowLineRenderingModel CreateModel(IUIThreadArrowLine drawing, IThreePointsLineModel lineModel, ITextShape textShape,
			PixelCoordinates start, PixelCoordinates end)
		{
			// The head is built from the same start and end pixels that the line model received,
			// so both agree from creation onwards.
			return new ArrowLineRenderingModel(drawing.DrawingId, lineModel, textShape, _arrowCalculationService.CreateShape(drawing, start, end));
		}

		public override void UpdateRenderingModel(IArrowLineRenderingModel renderingModel, IUIThreadArrowLine uiThreadDrawing,
			IUIThreadTransformationsProvider uiThreadTransformationsProvider, Bounds screenBounds)
		{
			// The base Create calls UpdateRenderingModel on a model that CreateModel has just
			// built, so ArrowShape already exists when this override runs during creation.
			base.UpdateRenderingModel(renderingModel, uiThreadDrawing, uiThreadTransformationsProvider, screenBounds);
			_arrowCalculationService.AdjustShape(renderingModel.ArrowShape, uiThreadDrawing);
		}

		protected override void OnLineMoved(IArrowLineRenderingModel renderingModel)
		{
			base.OnLineMoved(renderingModel);
			// By the time OnLineMoved is called, the line strategy has already moved the markers,
			// so the head follows their new positions.
			_arrowCalculationService.AdjustShapeToLine(renderingModel.ArrowShape, renderingModel.LineModel);
		}
	}
}
