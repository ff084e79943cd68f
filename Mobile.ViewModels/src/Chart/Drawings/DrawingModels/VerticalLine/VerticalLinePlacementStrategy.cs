/*
 * Runs the one-step placement of a new vertical line. The prototype is built at the horizontal
 * middle of the screen through the interaction strategy, is shown selected, and follows moves
 * sideways while its state is PlacePointA. Placing the point clears the selection and marks the
 * model Finished, which is what IsDrawingFinished reports.
 */
using Core.Container.Attributes;
using Mobile.Domain.Drawings.Selection;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.VerticalLine
{
	/// <summary>
	/// The prototype starts in the middle of the screen and follows the finger until it is placed.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(IVerticalLinePlacementStrategy))]
	public sealed class VerticalLinePlacementStrategy : DrawingPlacementStrategyBase<IUIThreadVerticalLine, IVerticalLineRenderingModel>, IVerticalLinePlacementStrategy
	{
		private readonly VerticalLineInteractionStrategy _interactionStrategy;

		public VerticalLinePlacementStrategy(IVerticalLineInteractionStrategy interactionStrategy)
		{
			// The cast to the concrete class gives access to Create, which takes an explicit x. It
			// throws InvalidCastException if any other implementation of the interface is
			// injected.
			_interactionStrategy = (VerticalLineInteractionStrategy)interactionStrategy;
		}

		protected override IVerticalLineRenderingModel CreatePrototypeRenderingModel(IUIThreadVerticalLine drawing, Bounds screenBounds,
			IUIThreadTransformationsProvider transformationsProvider, IThreadSafeChartSymbol threadSafeSymbol)
		{
			var renderingModel = _interactionStrategy.Create(drawing, GetMiddle(screenBounds), screenBounds);
			// Selecting the prototype highlights both the line and its dot while it is being
			// placed.
			renderingModel.Select(new SelectedVerticalLine());
			renderingModel.PlacementState = OnePointPlacementState.PlacePointA;
			return renderingModel;
		}

		protected override void MoveCurrentPoint(IVerticalLineRenderingModel renderingModel, PixelCoordinates newCenterCoordinates,
			IUIThreadTransformationsProvider uiThreadTransformationsProvider, Bounds screenBounds)
		{
			if (renderingModel.PlacementState == OnePointPlacementState.PlacePointA)
			{
				// Moves go through the interaction strategy, so a line being placed and a placed
				// line being dragged shift the same way. Once the model is Finished, moves are
				// ignored.
				_interactionStrategy.MoveShape(renderingModel, renderingModel.CentralDot, newCenterCoordinates, uiThreadTransformationsProvider, screenBounds);
			}
		}

		protected override void PlaceCurrentPoint(IVerticalLineRenderingModel renderingModel)
		{
			if (renderingModel.PlacementState == OnePointPlacementState.PlacePointA)
			{
				// Clearing the selection and setting Finished together end placement; a second
				// place call then does nothing.
				renderingModel.Select(SelectedShape.Nothing);
				renderingModel.PlacementState = OnePointPlacementState.Finished;
			}
		}

		protected override bool IsDrawingFinished(IVerticalLineRenderingModel renderingModel)
		{
			return renderingModel.PlacementState is OnePointPlacementState.Finished;
		}

		private static double GetMiddle(Bounds screenBounds)
		{
			return (screenBounds.Left + screenBounds.Right) / 2;
		}
	}
}
