/*
 * Drives the two-step placement of a new rectangle. It starts with a zero-size prototype, then
 * runs a move-and-place cycle for point A and another for corner C. The placement state stored on
 * the rendering model decides which handle a finger move drags and what a placement tap does next.
 * Selection is switched together with the state, so the highlighted handle is always the one being
 * moved. The base class calls these overrides and uses IsDrawingFinished to end the sequence.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Drawings.Selection;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Rectangle
{
	/// <summary>
	/// The prototype starts as a point in the middle of the screen. While point A is placed the whole
	/// rectangle follows the finger through O; then corner C is dragged out.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(IRectangleDrawingPlacementStrategy))]
	public class RectangleDrawingPlacementStrategy : DrawingPlacementStrategyBase<IUIThreadRectangle, IRectangleRenderingModel>,
	                                               IRectangleDrawingPlacementStrategy
	{
		private readonly IRectangleCreateRenderingModelService _rectangleCreateRenderingModelService;
		private readonly IRectangleInteractionStrategy _rectangleInteractionStrategy;

		public RectangleDrawingPlacementStrategy(IRectangleCreateRenderingModelService rectangleCreateRenderingModelService,
		                                       IRectangleInteractionStrategy rectangleInteractionStrategy)
		{
			_rectangleCreateRenderingModelService = rectangleCreateRenderingModelService;
			_rectangleInteractionStrategy = rectangleInteractionStrategy;
		}

		protected override IRectangleRenderingModel CreatePrototypeRenderingModel(IUIThreadRectangle drawing, Bounds screenBounds,
			IUIThreadTransformationsProvider transformationsProvider, IThreadSafeChartSymbol threadSafeSymbol)
		{
			// Both corners start on the screen centre; for example, a 400 by 800 screen gives A =
			// C = (200, 400).
			var center = new PixelCoordinates(screenBounds.Width / 2, screenBounds.Height / 2);
			var renderingModel = _rectangleCreateRenderingModelService.Create(drawing, center, center);
			// O is selected so that the highlight matches the handle MoveCurrentPoint drags in the
			// PlacePointA state.
			renderingModel.Select(new SelectedRectangle(RectangleSelectedShape.O));
			renderingModel.PlacementState = TwoPointsPlacementState.PlacePointA;
			return renderingModel;
		}

		protected override void MoveCurrentPoint(IRectangleRenderingModel renderingModel, PixelCoordinates newCenterCoordinates,
			IUIThreadTransformationsProvider uiThreadTransformationsProvider, Bounds screenBounds)
		{
			switch (renderingModel.PlacementState)
			{
				case TwoPointsPlacementState.PlacePointA:
					// Dragging O moves the whole rectangle, so A follows the finger without the
					// size changing.
					_rectangleInteractionStrategy.MoveShape(renderingModel, renderingModel.ODotShape, newCenterCoordinates,
						uiThreadTransformationsProvider, screenBounds);
					break;
				// The shared two-point state calls its second step PlacePointB, but for a
				// rectangle the handle placed in that step is corner C.
				case TwoPointsPlacementState.PlacePointB:
					_rectangleInteractionStrategy.MoveShape(renderingModel, renderingModel.CDotShape, newCenterCoordinates,
						uiThreadTransformationsProvider, screenBounds);
					break;
				// Moves that arrive after placement has finished are ignored.
				case TwoPointsPlacementState.Finished:
					break;
				default:
					// Only the three known states are accepted; any other enum value throws.
					throw new ArgumentOutOfRangeException();
			}
		}

		protected override void PlaceCurrentPoint(IRectangleRenderingModel renderingModel)
		{
			switch (renderingModel.PlacementState)
			{
				case TwoPointsPlacementState.PlacePointA:
					// Placing A switches the selection and the state together, so the following
					// moves resize the rectangle through C while A stays fixed.
					renderingModel.Select(new SelectedRectangle(RectangleSelectedShape.C));
					renderingModel.PlacementState = TwoPointsPlacementState.PlacePointB;
					break;
				case TwoPointsPlacementState.PlacePointB:
					// The second placement clears the selection and ends the sequence; further
					// taps fall into the Finished case and do nothing.
					renderingModel.Select(SelectedShape.Nothing);
					renderingModel.PlacementState = TwoPointsPlacementState.Finished;
					break;
				case TwoPointsPlacementState.Finished:
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		protected override bool IsDrawingFinished(IRectangleRenderingModel renderingModel)
		{
			// The base class reads this to tell when the drawing has both points and placement can
			// stop.
			return renderingModel.PlacementState is TwoPointsPlacementState.Finished;
		}
	}
}
