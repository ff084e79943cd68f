/*
 * Places a new triangle one corner at a time through a small state machine held in the model's
 * PlacementState: PlacePointA, then B, then C, then Finished. The prototype starts with all three
 * corners at the screen center. Dragging moves the corner for the current state through the
 * interaction strategy, which pulls the unplaced corners along while placement is unfinished.
 * Placing a corner advances the state and moves the selection to the next dot, so that dot becomes
 * the selected shape.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Drawings.Selection;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Triangle
{
	/// <summary>
	/// The three corners are placed one after another; the corners not yet placed follow the one
	/// being dragged.
	/// </summary>
	[Export(InstanceKind.SingleInstance, typeof(ITrianglePlacementStrategy))]
	public class TrianglePlacementStrategy : DrawingPlacementStrategyBase<IUIThreadTriangle, ITriangleRenderingModel>, ITrianglePlacementStrategy
	{
		private readonly ITriangleCreateRenderingModelService _triangleCreateRenderingModelService;
		private readonly ITriangleInteractionStrategy _triangleInteractionStrategy;

		public TrianglePlacementStrategy(ITriangleCreateRenderingModelService triangleCreateRenderingModelService,
			ITriangleInteractionStrategy triangleInteractionStrategy)
		{
			_triangleCreateRenderingModelService = triangleCreateRenderingModelService;
			_triangleInteractionStrategy = triangleInteractionStrategy;
		}

		protected override ITriangleRenderingModel CreatePrototypeRenderingModel(IUIThreadTriangle drawing, Bounds screenBounds,
			IUIThreadTransformationsProvider transformationsProvider, IThreadSafeChartSymbol threadSafeSymbol)
		{
			// For a 400 by 800 screen, all three corners start at (200, 400).
			var center = new PixelCoordinates(screenBounds.Width / 2, screenBounds.Height / 2);
			var renderingModel = _triangleCreateRenderingModelService.Create(drawing, center, center, center);
			// The first corner to place is marked as selected from the start.
			renderingModel.Select(new SelectedTriangle(TriangleSelectedShape.A));
			renderingModel.PlacementState = ThreePointsPlacementState.PlacePointA;
			return renderingModel;
		}

		protected override void MoveCurrentPoint(ITriangleRenderingModel renderingModel, PixelCoordinates newCenterCoordinates,
			IUIThreadTransformationsProvider uiThreadTransformationsProvider, Bounds screenBounds)
		{
			switch (renderingModel.PlacementState)
			{
				case ThreePointsPlacementState.PlacePointA:
					// MoveShape sees a state that is not Finished and uses the prototype rule, so
					// moving A also moves B and C.
					_triangleInteractionStrategy.MoveShape(renderingModel, renderingModel.DotAShape, newCenterCoordinates, uiThreadTransformationsProvider, screenBounds);
					break;
				case ThreePointsPlacementState.PlacePointB:
					_triangleInteractionStrategy.MoveShape(renderingModel, renderingModel.DotBShape, newCenterCoordinates, uiThreadTransformationsProvider, screenBounds);
					break;
				case ThreePointsPlacementState.PlacePointC:
					_triangleInteractionStrategy.MoveShape(renderingModel, renderingModel.DotCShape, newCenterCoordinates, uiThreadTransformationsProvider, screenBounds);
					break;
				// Once placement is finished, further moves are ignored here; unknown states
				// throw.
				case ThreePointsPlacementState.Finished:
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		protected override void PlaceCurrentPoint(ITriangleRenderingModel renderingModel)
		{
			switch (renderingModel.PlacementState)
			{
				case ThreePointsPlacementState.PlacePointA:
					// Each placed point passes the selection to the next dot. After A is placed,
					// dragging moves B and C while A stays where it is.
					renderingModel.Select(new SelectedTriangle(TriangleSelectedShape.B));
					renderingModel.PlacementState = ThreePointsPlacementState.PlacePointB;
					break;
				case ThreePointsPlacementState.PlacePointB:
					renderingModel.Select(new SelectedTriangle(TriangleSelectedShape.C));
					renderingModel.PlacementState = ThreePointsPlacementState.PlacePointC;
					break;
				case ThreePointsPlacementState.PlacePointC:
					// The last point clears the selection and ends placement; after that,
					// MoveShape moves the corners independently.
					renderingModel.Select(SelectedShape.Nothing);
					renderingModel.PlacementState = ThreePointsPlacementState.Finished;
					break;
				case ThreePointsPlacementState.Finished:
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		protected override bool IsDrawingFinished(ITriangleRenderingModel renderingModel)
		{
			// Returns true once C is placed, and also for a model that never entered placement,
			// since Finished is the default.
			return renderingModel.PlacementState is ThreePointsPlacementState.Finished;
		}
	}
}
