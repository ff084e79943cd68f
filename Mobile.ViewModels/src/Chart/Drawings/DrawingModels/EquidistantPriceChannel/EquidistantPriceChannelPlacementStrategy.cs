/*
 * Drives a new channel through three placement steps. The prototype starts collapsed at the screen
 * center with zero width. In each step, drags go to the move service with the one shape that step
 * controls: first the main middle marker (the whole channel), then the main end marker, then the
 * additional middle marker (the width). Each placement selects the shape for the next step and
 * advances the state. After the third placement the selection is cleared and the drawing counts as
 * finished. In the Finished state, both moves and placements do nothing.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Drawings.Selection;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.EquidistantPriceChannel
{
	/// <summary>
	/// The main line is placed like a beam (first the whole line through its middle, then its end);
	/// last the additional line is dragged up or down to set the width.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(IEquidistantPriceChannelPlacementStrategy))]
	public sealed class EquidistantPriceChannelPlacementStrategy
		: DrawingPlacementStrategyBase<IUIThreadEquidistantPriceChannel, IEquidistantPriceChannelRenderingModel>, IEquidistantPriceChannelPlacementStrategy
	{
		private readonly IEquidistantPriceChannelCreateRenderingModelService _createRenderingModelService;
		private readonly IEquidistantPriceChannelMoveShapeService _moveShapeService;

		public EquidistantPriceChannelPlacementStrategy(IEquidistantPriceChannelCreateRenderingModelService createRenderingModelService,
			IEquidistantPriceChannelMoveShapeService moveShapeService)
		{
			_createRenderingModelService = createRenderingModelService;
			_moveShapeService = moveShapeService;
		}

		protected override IEquidistantPriceChannelRenderingModel CreatePrototypeRenderingModel(IUIThreadEquidistantPriceChannel drawing, Bounds screenBounds,
			IUIThreadTransformationsProvider transformationsProvider, IThreadSafeChartSymbol threadSafeSymbol)
		{
			var center = new PixelCoordinates(screenBounds.Width / 2, screenBounds.Height / 2);
			// Start and end both sit at the center and the width is 0, so the prototype is a
			// single point until the second step pulls the end away.
			var renderingModel = _createRenderingModelService.CreateRenderingModel(drawing, center, center, 0d);
			// The selected marker matches the shape that PlacePointA drags, so the highlighted
			// marker is the one that moves.
			renderingModel.Select(new SelectedEquidistantPriceChannel(EquidistantPriceChannelSelectedShape.Middle));
			renderingModel.PlacementState = ThreePointsPlacementState.PlacePointA;
			return renderingModel;
		}

		protected override void MoveCurrentPoint(IEquidistantPriceChannelRenderingModel renderingModel, PixelCoordinates newCenterCoordinates,
			IUIThreadTransformationsProvider uiThreadTransformationsProvider, Bounds screenBounds)
		{
			switch (renderingModel.PlacementState)
			{
				case ThreePointsPlacementState.PlacePointA:
					// The start and end still coincide here, so shifting both by the drag delta
					// makes the collapsed point follow the finger.
					_moveShapeService.MoveShape(renderingModel, renderingModel.MainThreePointsLineModel.MiddleMarkerShape, newCenterCoordinates);
					break;
				case ThreePointsPlacementState.PlacePointB:
					// The start stays where step A left it, and the width keeps its value of 0, so
					// the additional line lies on the main line until step C.
					_moveShapeService.MoveShape(renderingModel, renderingModel.MainThreePointsLineModel.EndMarkerShape, newCenterCoordinates);
					break;
				case ThreePointsPlacementState.PlacePointC:
					// Only the vertical part of this drag changes the channel, and it changes only
					// the width.
					_moveShapeService.MoveShape(renderingModel, renderingModel.AdditionalLineModel.MiddleMarkerShape, newCenterCoordinates);
					break;
				case ThreePointsPlacementState.Finished:
					break;
				default:
					// Any state value outside the four handled ones throws.
					throw new ArgumentOutOfRangeException();
			}
		}

		protected override void PlaceCurrentPoint(IEquidistantPriceChannelRenderingModel renderingModel)
		{
			switch (renderingModel.PlacementState)
			{
				case ThreePointsPlacementState.PlacePointA:
					// The selection is advanced together with the state, so the next highlighted
					// marker is the one MoveCurrentPoint will drag.
					renderingModel.Select(new SelectedEquidistantPriceChannel(EquidistantPriceChannelSelectedShape.End));
					renderingModel.PlacementState = ThreePointsPlacementState.PlacePointB;
					break;
				case ThreePointsPlacementState.PlacePointB:
					renderingModel.Select(new SelectedEquidistantPriceChannel(EquidistantPriceChannelSelectedShape.AdditionalMiddle));
					renderingModel.PlacementState = ThreePointsPlacementState.PlacePointC;
					break;
				case ThreePointsPlacementState.PlacePointC:
					// Selecting Nothing clears every marker highlight once placement is complete.
					renderingModel.Select(SelectedShape.Nothing);
					renderingModel.PlacementState = ThreePointsPlacementState.Finished;
					break;
				case ThreePointsPlacementState.Finished:
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		protected override bool IsDrawingFinished(IEquidistantPriceChannelRenderingModel renderingModel)
		{
			// Placement ends only once PlaceCurrentPoint has moved past PlacePointC.
			return renderingModel.PlacementState is ThreePointsPlacementState.Finished;
		}
	}
}
