/*
 * Drives the placement of a new horizontal line, which needs a single tap. The prototype is built
 * at the screen's vertical middle by the interaction strategy's Create and starts selected in
 * state PlacePointA. While it is in that state, moves are forwarded to the interaction strategy's
 * MoveShape so the line follows the finger. Placing the point clears the selection and sets
 * Finished, and the base class reads that state through IsDrawingFinished.
 */
using Core.Container.Attributes;
using Mobile.Domain.Drawings.Selection;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.HorizontalLine
{
	/// <summary>
	/// The prototype starts in the middle of the screen and follows the finger until it is placed.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(IHorizontalLinePlacementStrategy))]
	public sealed class HorizontalLinePlacementStrategy : DrawingPlacementStrategyBase<IUIThreadHorizontalLine, IHorizontalLineRenderingModel>, IHorizontalLinePlacementStrategy
	{
		private readonly HorizontalLineInteractionStrategy _interactionStrategy;

		public HorizontalLinePlacementStrategy(IHorizontalLineInteractionStrategy interactionStrategy)
		{
			// The cast to the concrete class gives access to Create, which the interface does not
			// declare. It throws InvalidCastException if another implementation of the interface
			// is injected.
			_interactionStrategy = (HorizontalLineInteractionStrategy)interactionStrategy;
		}

		protected override IHorizontalLineRenderingModel CreatePrototypeRenderingModel(IUIThreadHorizontalLine drawing, Bounds screenBounds,
			IUIThreadTransformationsProvider transformationsProvider, IThreadSafeChartSymbol threadSafeSymbol)
		{
			var renderingModel = _interactionStrategy.Create(drawing, GetMiddle(screenBounds), screenBounds);
			// Selecting the line highlights both the line and its dot while the user positions it.
			renderingModel.Select(new SelectedHorizontalLine());
			renderingModel.PlacementState = OnePointPlacementState.PlacePointA;
			return renderingModel;
		}

		protected override void MoveCurrentPoint(IHorizontalLineRenderingModel renderingModel, PixelCoordinates newCenterCoordinates,
			IUIThreadTransformationsProvider uiThreadTransformationsProvider, Bounds screenBounds)
		{
			// After the state becomes Finished, moves are ignored here.
			if (renderingModel.PlacementState == OnePointPlacementState.PlacePointA)
			{
				_interactionStrategy.MoveShape(renderingModel, renderingModel.CentralDot, newCenterCoordinates, uiThreadTransformationsProvider, screenBounds);
			}
		}

		protected override void PlaceCurrentPoint(IHorizontalLineRenderingModel renderingModel)
		{
			if (renderingModel.PlacementState == OnePointPlacementState.PlacePointA)
			{
				// Deselects and finishes in one step. A second call after Finished does nothing.
				renderingModel.Select(SelectedShape.Nothing);
				renderingModel.PlacementState = OnePointPlacementState.Finished;
			}
		}

		protected override bool IsDrawingFinished(IHorizontalLineRenderingModel renderingModel)
		{
			return renderingModel.PlacementState is OnePointPlacementState.Finished;
		}

		/// <summary>
		/// Same midpoint that the interaction strategy uses for a line that has no price.
		/// </summary>
		private static double GetMiddle(Bounds screenBounds)
		{
			return (screenBounds.Top + screenBounds.Bottom) / 2;
		}
	}
}
