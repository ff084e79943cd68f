/*
 * Adapts the shared pivot-line interaction and placement bases to Fibonacci arcs. The interaction
 * strategy supplies the drawing's two points and builds the arc rendering model. It hands level
 * creation and layout to the arc levels service, which needs only the pivot line's pixels, so the
 * provider and screen bounds are not passed on. The placement strategy reuses the interaction
 * strategy through the base class. Its constructor casts the injected interface to the concrete
 * class, so the registered implementation has to be FibonacciArcInteractionStrategy.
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

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciArc
{
	[Export(InstanceKind.Singleton, "Chart", typeof(IFibonacciArcInteractionStrategy))]
	public sealed class FibonacciArcInteractionStrategy : PivotLineInteractionStrategyBase<IFibonacciArcRenderingModel, IUIThreadFibonacciArc>,
	                                                      IFibonacciArcInteractionStrategy
	{
		private readonly IFibonacciArcLevelsService _levelsService;

		public FibonacciArcInteractionStrategy(IThreePointsLineInteractionStrategy lineInteractionStrategy, ILineParametersFactory lineParametersFactory,
			IDuplicateTwoPointsRenderingModelService duplicateTwoPointsRenderingModelService, IFibonacciArcLevelsService levelsService)
			: base(UIThreadDrawingType.FibonacciArc, lineInteractionStrategy, lineParametersFactory, duplicateTwoPointsRenderingModelService)
		{
			_levelsService = levelsService;
		}

		protected override IPoint GetStartPoint(IUIThreadFibonacciArc drawing) => drawing.StartPoint;
		protected override IPoint GetEndPoint(IUIThreadFibonacciArc drawing) => drawing.EndPoint;
		/// <summary>
		/// The pivot line is the only line the base class needs; the arcs are derived from it.
		/// </summary>
		protected override IThreePointsLineModel GetPivotLine(IFibonacciArcRenderingModel renderingModel) => renderingModel.PivotLineModel;

		protected override IFibonacciArcRenderingModel CreateModel(IUIThreadFibonacciArc drawing, IThreePointsLineModel pivotLine,
			IThreadSafeChartSymbol threadSafeSymbol)
		{
			return new FibonacciArcRenderingModel(drawing.DrawingId, pivotLine, threadSafeSymbol);
		}

		protected override void UpdateLevels(IFibonacciArcRenderingModel renderingModel, IUIThreadFibonacciArc drawing,
			IUIThreadTransformationsProvider transformationsProvider, Bounds screenBounds)
		{
			// This rebuilds every arc and title from the drawing's current level list, replacing
			// the previous Levels array.
			_levelsService.UpdateRenderingModel(renderingModel, drawing);
		}

		protected override void AdjustLevels(IFibonacciArcRenderingModel renderingModel, IUIThreadTransformationsProvider transformationsProvider,
			Bounds screenBounds)
		{
			// This repositions the existing arcs only, without recreating them, for use when just
			// the pivot line has moved.
			_levelsService.AdjustLevels(renderingModel);
		}

		/// <summary>
		/// Nothing is refreshed here. Level colours and opacity are applied only when UpdateLevels
		/// rebuilds the arcs.
		/// </summary>
		protected override void UpdateStyle(IFibonacciArcRenderingModel renderingModel, IUIThreadFibonacciArc drawing)
		{
		}
	}

	/// <summary>
	/// Supplies the arc-specific selection wrapper and the storage for the placement state; the
	/// base class handles the placement steps themselves.
	/// </summary>
	[Export(InstanceKind.Transient, typeof(IFibonacciArcPlacementStrategy))]
	public sealed class FibonacciArcPlacementStrategy : PivotLinePlacementStrategyBase<IUIThreadFibonacciArc, IFibonacciArcRenderingModel>,
	                                                    IFibonacciArcPlacementStrategy
	{
		public FibonacciArcPlacementStrategy(IFibonacciArcInteractionStrategy interactionStrategy)
			: base((FibonacciArcInteractionStrategy)interactionStrategy)
		{
		}

		/// <summary>
		/// The beam selection part is wrapped in SelectedFibonacciArc, which is the only selection
		/// type the arc rendering model unwraps.
		/// </summary>
		protected override SelectedShape Selected(BeamSelectedShape shape) => new SelectedFibonacciArc(shape);
		protected override IThreePointsLineModel GetPivotLine(IFibonacciArcRenderingModel renderingModel) => renderingModel.PivotLineModel;
		protected override TwoPointsPlacementState GetState(IFibonacciArcRenderingModel renderingModel) => renderingModel.PlacementState;
		protected override void SetState(IFibonacciArcRenderingModel renderingModel, TwoPointsPlacementState state) => renderingModel.PlacementState = state;
	}
}
