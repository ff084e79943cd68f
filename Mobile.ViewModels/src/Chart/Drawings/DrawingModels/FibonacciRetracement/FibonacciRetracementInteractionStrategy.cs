/*
 * Supplies the Fibonacci retracement specifics to the shared pivot-line interaction and placement
 * bases. These cover how to read the drawing's two points and the model's pivot line, how to build
 * the model, and how to rebuild, re-lay and restyle the levels. Level work goes to the Fibonacci
 * levels service, which needs the transformations provider but not the screen bounds. The
 * placement strategy adds the retracement selection wrapper and access to the placement state.
 */
using Core.Container.Attributes;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Selection;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.Fibonacci;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Panels.Drawings;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciRetracement
{
	[Export(InstanceKind.Singleton, "Chart", typeof(IFibonacciRetracementInteractionStrategy))]
	public sealed class FibonacciRetracementInteractionStrategy : PivotLineInteractionStrategyBase<IFibonacciRetracementRenderingModel, IUIThreadFibonacciRetracement>,
	                                                      IFibonacciRetracementInteractionStrategy
	{
		private readonly IFibonacciLevelsService _levelsService;

		public FibonacciRetracementInteractionStrategy(IThreePointsLineInteractionStrategy lineInteractionStrategy, ILineParametersFactory lineParametersFactory,
			IDuplicateTwoPointsRenderingModelService duplicateTwoPointsRenderingModelService, IFibonacciLevelsService levelsService)
			: base(UIThreadDrawingType.FibonacciRetracement, lineInteractionStrategy, lineParametersFactory, duplicateTwoPointsRenderingModelService)
		{
			_levelsService = levelsService;
		}

		protected override IPoint GetStartPoint(IUIThreadFibonacciRetracement drawing) => drawing.StartPoint;
		protected override IPoint GetEndPoint(IUIThreadFibonacciRetracement drawing) => drawing.EndPoint;
		protected override IThreePointsLineModel GetPivotLine(IFibonacciRetracementRenderingModel renderingModel) => renderingModel.PivotLineModel;

		protected override IFibonacciRetracementRenderingModel CreateModel(IUIThreadFibonacciRetracement drawing, IThreePointsLineModel pivotLine,
			IThreadSafeChartSymbol threadSafeSymbol)
		{
			// The model receives the pivot line already created, together with the drawing id as
			// its instance id.
			return new FibonacciRetracementRenderingModel(drawing.DrawingId, pivotLine, threadSafeSymbol);
		}

		protected override void UpdateLevels(IFibonacciRetracementRenderingModel renderingModel, IUIThreadFibonacciRetracement drawing,
			IUIThreadTransformationsProvider transformationsProvider, Bounds screenBounds)
		{
			// Screen bounds go unused; the levels service works from the pivot line and the
			// transformations provider.
			_levelsService.UpdateRenderingModel(renderingModel, drawing, transformationsProvider);
		}

		protected override void AdjustLevels(IFibonacciRetracementRenderingModel renderingModel, IUIThreadTransformationsProvider transformationsProvider,
			Bounds screenBounds)
		{
			_levelsService.AdjustLevels(renderingModel, transformationsProvider);
		}

		protected override void UpdateStyle(IFibonacciRetracementRenderingModel renderingModel, IUIThreadFibonacciRetracement drawing)
		{
			// Only opacity is copied from the drawing here.
			renderingModel.OpacityPercent = drawing.OpacityPercent;
		}
	}

	[Export(InstanceKind.Singleton, typeof(IFibonacciRetracementPlacementStrategy))]
	public sealed class FibonacciRetracementPlacementStrategy : PivotLinePlacementStrategyBase<IUIThreadFibonacciRetracement, IFibonacciRetracementRenderingModel>,
	                                                    IFibonacciRetracementPlacementStrategy
	{
		/// <summary>
		/// The injected interface is cast to the concrete retracement strategy, so any other
		/// implementation registered for it makes this constructor throw InvalidCastException.
		/// </summary>
		public FibonacciRetracementPlacementStrategy(IFibonacciRetracementInteractionStrategy interactionStrategy)
			: base((FibonacciRetracementInteractionStrategy)interactionStrategy)
		{
		}

		/// <summary>
		/// Wraps the base's selected beam part in the retracement selection type, which the
		/// rendering model's GetSelectedPart unwraps again.
		/// </summary>
		protected override SelectedShape Selected(BeamSelectedShape shape) => new SelectedFibonacciRetracement(shape);
		protected override IThreePointsLineModel GetPivotLine(IFibonacciRetracementRenderingModel renderingModel) => renderingModel.PivotLineModel;
		/// <summary>
		/// Placement state lives on the rendering model, so the base reads and writes it through
		/// these two accessors.
		/// </summary>
		protected override TwoPointsPlacementState GetState(IFibonacciRetracementRenderingModel renderingModel) => renderingModel.PlacementState;
		protected override void SetState(IFibonacciRetracementRenderingModel renderingModel, TwoPointsPlacementState state) => renderingModel.PlacementState = state;
	}
}
