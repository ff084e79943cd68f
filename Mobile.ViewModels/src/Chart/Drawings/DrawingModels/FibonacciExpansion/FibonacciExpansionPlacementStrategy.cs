/*
 * Places a new expansion in three steps. The prototype has A, B and C all at the screen center,
 * free to move either way. Its levels are built once from the drawing, A is selected and the state
 * is PlacePointA. While dragging, the dot being placed and every later dot take the touch
 * position, so dots not yet placed ride along with it. After every move the levels are laid out
 * again from the dots and the screen bounds. Placing a point advances the selection and the state
 * from A to B to C to Finished.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Drawings.Selection;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciExpansion
{
	/// <summary>
	/// A, B and C are placed one after another, starting in the middle of the screen; the points
	/// not yet placed follow the one being dragged, and the levels follow the points.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(IFibonacciExpansionPlacementStrategy))]
	public sealed class FibonacciExpansionPlacementStrategy : DrawingPlacementStrategyBase<IUIThreadFibonacciExpansion, IFibonacciExpansionRenderingModel>,
	                                                          IFibonacciExpansionPlacementStrategy
	{
		private readonly IFibonacciExpansionLevelsService _levelsService;
		private readonly IIsLineTappedService _isLineTappedService;

		public FibonacciExpansionPlacementStrategy(IFibonacciExpansionLevelsService levelsService, IIsLineTappedService isLineTappedService)
		{
			_levelsService = levelsService;
			_isLineTappedService = isLineTappedService;
		}

		protected override IFibonacciExpansionRenderingModel CreatePrototypeRenderingModel(IUIThreadFibonacciExpansion drawing, Bounds screenBounds,
			IUIThreadTransformationsProvider transformationsProvider, IThreadSafeChartSymbol threadSafeSymbol)
		{
			var center = new PixelCoordinates(screenBounds.Width / 2, screenBounds.Height / 2);
			var kind = ShapeMovingInteractionKind.MoveVerticallyAndHorizontally;
			var renderingModel = new FibonacciExpansionRenderingModel(drawing.DrawingId,
				new ThreePointsPolylineFrameShape(_isLineTappedService, new DotShape(center, kind), new DotShape(center, kind), new DotShape(center, kind)),
				threadSafeSymbol);
			// Levels are built before the first move so that MoveCurrentPoint only has to adjust
			// them. With A equal to B, every level sits on C.
			_levelsService.UpdateRenderingModel(renderingModel, drawing, transformationsProvider, screenBounds);
			renderingModel.Select(new SelectedFibonacciExpansion(FibonacciExpansionSelectedShape.A));
			renderingModel.PlacementState = ThreePointsPlacementState.PlacePointA;
			return renderingModel;
		}

		protected override void MoveCurrentPoint(IFibonacciExpansionRenderingModel renderingModel, PixelCoordinates newCenterCoordinates,
			IUIThreadTransformationsProvider uiThreadTransformationsProvider, Bounds screenBounds)
		{
			var frame = renderingModel.FrameShape;
			switch (renderingModel.PlacementState)
			{
				case ThreePointsPlacementState.PlacePointA:
					// All three dots coincide during this step, so B − A is 0 and all level lines
					// share one Y.
					frame.ADotShape.PixelCoordinates = newCenterCoordinates;
					frame.BDotShape.PixelCoordinates = newCenterCoordinates;
					frame.CDotShape.PixelCoordinates = newCenterCoordinates;
					break;
				case ThreePointsPlacementState.PlacePointB:
					// A stays fixed. C travels with B, so the levels spread out from B's position
					// as B moves away from A.
					frame.BDotShape.PixelCoordinates = newCenterCoordinates;
					frame.CDotShape.PixelCoordinates = newCenterCoordinates;
					break;
				case ThreePointsPlacementState.PlacePointC:
					// Only C moves now. The spacing between levels stays fixed while the whole set
					// shifts with C.
					frame.CDotShape.PixelCoordinates = newCenterCoordinates;
					break;
				case ThreePointsPlacementState.Finished:
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
			// This runs for every handled state, Finished included. An unknown state has already
			// thrown above.
			_levelsService.AdjustLevels(renderingModel, uiThreadTransformationsProvider, screenBounds);
		}

		protected override void PlaceCurrentPoint(IFibonacciExpansionRenderingModel renderingModel)
		{
			switch (renderingModel.PlacementState)
			{
				case ThreePointsPlacementState.PlacePointA:
					// The selection is advanced along with the state, so the highlighted dot is
					// always the one the next drag moves.
					renderingModel.Select(new SelectedFibonacciExpansion(FibonacciExpansionSelectedShape.B));
					renderingModel.PlacementState = ThreePointsPlacementState.PlacePointB;
					break;
				case ThreePointsPlacementState.PlacePointB:
					renderingModel.Select(new SelectedFibonacciExpansion(FibonacciExpansionSelectedShape.C));
					renderingModel.PlacementState = ThreePointsPlacementState.PlacePointC;
					break;
				case ThreePointsPlacementState.PlacePointC:
					// Selecting Nothing clears the highlight once all three points are placed.
					renderingModel.Select(SelectedShape.Nothing);
					renderingModel.PlacementState = ThreePointsPlacementState.Finished;
					break;
				case ThreePointsPlacementState.Finished:
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		protected override bool IsDrawingFinished(IFibonacciExpansionRenderingModel renderingModel)
		{
			// The drawing counts as finished only after C has been placed.
			return renderingModel.PlacementState is ThreePointsPlacementState.Finished;
		}
	}
}
