/*
 * Supplies the Fibonacci time zones specifics to the shared pivot-line interaction and placement
 * bases. Each level here is a vertical line, so the levels service needs only the screen's top and
 * bottom edges, not the transformations provider. The placement strategy wraps selections in the
 * time zones selection type and exposes the model's placement state to the base.
 */
using Core.Container.Attributes;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Selection;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Panels.Drawings;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciTimezones
{
	[Export(InstanceKind.Singleton, "Chart", typeof(IFibonacciTimezonesInteractionStrategy))]
	public sealed class FibonacciTimezonesInteractionStrategy : PivotLineInteractionStrategyBase<IFibonacciTimezonesRenderingModel, IUIThreadFibonacciTimezones>,
	                                                      IFibonacciTimezonesInteractionStrategy
	{
		private readonly IFibonacciTimezonesLevelsService _levelsService;

		public FibonacciTimezonesInteractionStrategy(IThreePointsLineInteractionStrategy lineInteractionStrategy, ILineParametersFactory lineParametersFactory,
			IDuplicateTwoPointsRenderingModelService duplicateTwoPointsRenderingModelService, IFibonacciTimezonesLevelsService levelsService)
			: base(UIThreadDrawingType.FibonacciTimezones, lineInteractionStrategy, lineParametersFactory, duplicateTwoPointsRenderingModelService)
		{
			_levelsService = levelsService;
		}

		protected override IPoint GetStartPoint(IUIThreadFibonacciTimezones drawing) => drawing.StartPoint;
		protected override IPoint GetEndPoint(IUIThreadFibonacciTimezones drawing) => drawing.EndPoint;
		protected override IThreePointsLineModel GetPivotLine(IFibonacciTimezonesRenderingModel renderingModel) => renderingModel.PivotLineModel;

		protected override IFibonacciTimezonesRenderingModel CreateModel(IUIThreadFibonacciTimezones drawing, IThreePointsLineModel pivotLine,
			IThreadSafeChartSymbol threadSafeSymbol)
		{
			// The model receives the pivot line already created, together with the drawing id as
			// its instance id.
			return new FibonacciTimezonesRenderingModel(drawing.DrawingId, pivotLine, threadSafeSymbol);
		}

		protected override void UpdateLevels(IFibonacciTimezonesRenderingModel renderingModel, IUIThreadFibonacciTimezones drawing,
			IUIThreadTransformationsProvider transformationsProvider, Bounds screenBounds)
		{
			// Lines are rebuilt to span exactly the current screen height. A later change in
			// screen bounds needs AdjustLevels with the new bounds, or the lines keep the old
			// span.
			_levelsService.UpdateRenderingModel(renderingModel, drawing, screenBounds.Top, screenBounds.Bottom);
		}

		protected override void AdjustLevels(IFibonacciTimezonesRenderingModel renderingModel, IUIThreadTransformationsProvider transformationsProvider,
			Bounds screenBounds)
		{
			// Re-lays the existing lines from the pivot markers and the given vertical edges
			// without recreating them.
			_levelsService.AdjustLevels(renderingModel, screenBounds.Top, screenBounds.Bottom);
		}

		protected override void UpdateStyle(IFibonacciTimezonesRenderingModel renderingModel, IUIThreadFibonacciTimezones drawing)
		{
			// Only opacity is copied from the drawing here.
			renderingModel.OpacityPercent = drawing.OpacityPercent;
		}
	}

	[Export(InstanceKind.Singleton, typeof(IFibonacciTimezonesPlacementStrategy))]
	public sealed class FibonacciTimezonesPlacementStrategy : PivotLinePlacementStrategyBase<IUIThreadFibonacciTimezones, IFibonacciTimezonesRenderingModel>,
	                                                    IFibonacciTimezonesPlacementStrategy
	{
		/// <summary>
		/// The injected interface is cast to the concrete time zones strategy, so any other
		/// implementation registered for it makes this constructor throw InvalidCastException.
		/// </summary>
		public FibonacciTimezonesPlacementStrategy(IFibonacciTimezonesInteractionStrategy interactionStrategy)
			: base((FibonacciTimezonesInteractionStrategy)interactionStrategy)
		{
		}

		/// <summary>
		/// Wraps the chosen beam part in the time zones selection type, which the rendering model
		/// unwraps in GetSelectedPart.
		/// </summary>
		protected override SelectedShape Selected(BeamSelectedShape shape) => new SelectedFibonacciTimezones(shape);
		protected override IThreePointsLineModel GetPivotLine(IFibonacciTimezonesRenderingModel renderingModel) => renderingModel.PivotLineModel;
		protected override TwoPointsPlacementState GetState(IFibonacciTimezonesRenderingModel renderingModel) => renderingModel.PlacementState;
		protected override void SetState(IFibonacciTimezonesRenderingModel renderingModel, TwoPointsPlacementState state) => renderingModel.PlacementState = state;
	}
}
