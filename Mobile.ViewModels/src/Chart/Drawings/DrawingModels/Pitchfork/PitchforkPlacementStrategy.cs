/*
 * Walks a new pitchfork through three taps, one each for A, B and C. The prototype starts with all
 * three points on one pixel and with A selected. Each move drags the dot for the current state
 * through the interaction strategy's MoveShape. Because the state is not yet Finished, the
 * prototype rules apply there and drag the points not yet placed along. Each placement moves the
 * highlight and the state to the next point, and the last one clears the selection and sets
 * Finished.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Drawings.Selection;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Pitchfork
{
	/// <summary>
	/// Points A, B and C are placed one after another; the corners not yet placed follow the one
	/// being dragged.
	/// </summary>
	[Export(InstanceKind.SingleInstance, typeof(IPitchforkPlacementStrategy))]
	public class PitchforkPlacementStrategy : DrawingPlacementStrategyBase<IUIThreadPitchfork, IPitchforkRenderingModel>, IPitchforkPlacementStrategy
	{
		private readonly IPitchforkCreateRenderingModelService _pitchforkCreateRenderingModelService;
		private readonly IPitchforkInteractionStrategy _pitchforkInteractionStrategy;

		public PitchforkPlacementStrategy(IPitchforkCreateRenderingModelService pitchforkCreateRenderingModelService,
			IPitchforkInteractionStrategy pitchforkInteractionStrategy)
		{
			_pitchforkCreateRenderingModelService = pitchforkCreateRenderingModelService;
			_pitchforkInteractionStrategy = pitchforkInteractionStrategy;
		}

		protected override IPitchforkRenderingModel CreatePrototypeRenderingModel(IUIThreadPitchfork drawing, Bounds screenBounds,
			IUIThreadTransformationsProvider transformationsProvider, IThreadSafeChartSymbol threadSafeSymbol)
		{
			// The centre is half of Width and Height, measured from the origin rather than from
			// Left and Top. A, B and C all start on this one pixel.
			var center = new PixelCoordinates(screenBounds.Width / 2, screenBounds.Height / 2);
			var renderingModel = _pitchforkCreateRenderingModelService.Create(drawing, center, center, center);
			renderingModel.Select(new SelectedPitchfork(PitchforkSelectedShape.A));
			renderingModel.PlacementState = ThreePointsPlacementState.PlacePointA;
			return renderingModel;
		}

		protected override void MoveCurrentPoint(IPitchforkRenderingModel renderingModel, PixelCoordinates newCenterCoordinates,
			IUIThreadTransformationsProvider uiThreadTransformationsProvider, Bounds screenBounds)
		{
			// Example: in PlacePointB, moving B also moves C while A stays put, because of the
			// prototype rules. In Finished, moves are ignored, and an undefined state value
			// throws.
			switch (renderingModel.PlacementState)
			{
				case ThreePointsPlacementState.PlacePointA:
					_pitchforkInteractionStrategy.MoveShape(renderingModel, renderingModel.ADotShape, newCenterCoordinates, uiThreadTransformationsProvider, screenBounds);
					break;
				case ThreePointsPlacementState.PlacePointB:
					_pitchforkInteractionStrategy.MoveShape(renderingModel, renderingModel.BDotShape, newCenterCoordinates, uiThreadTransformationsProvider, screenBounds);
					break;
				case ThreePointsPlacementState.PlacePointC:
					_pitchforkInteractionStrategy.MoveShape(renderingModel, renderingModel.CDotShape, newCenterCoordinates, uiThreadTransformationsProvider, screenBounds);
					break;
				case ThreePointsPlacementState.Finished:
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		protected override void PlaceCurrentPoint(IPitchforkRenderingModel renderingModel)
		{
			// The order is fixed as A, B, C, then Finished. A call in Finished does nothing, and
			// an undefined state value throws.
			switch (renderingModel.PlacementState)
			{
				case ThreePointsPlacementState.PlacePointA:
					renderingModel.Select(new SelectedPitchfork(PitchforkSelectedShape.B));
					renderingModel.PlacementState = ThreePointsPlacementState.PlacePointB;
					break;
				case ThreePointsPlacementState.PlacePointB:
					renderingModel.Select(new SelectedPitchfork(PitchforkSelectedShape.C));
					renderingModel.PlacementState = ThreePointsPlacementState.PlacePointC;
					break;
				case ThreePointsPlacementState.PlacePointC:
					renderingModel.Select(SelectedShape.Nothing);
					renderingModel.PlacementState = ThreePointsPlacementState.Finished;
					break;
				case ThreePointsPlacementState.Finished:
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		protected override bool IsDrawingFinished(IPitchforkRenderingModel renderingModel)
		{
			return renderingModel.PlacementState is ThreePointsPlacementState.Finished;
		}
	}
}
