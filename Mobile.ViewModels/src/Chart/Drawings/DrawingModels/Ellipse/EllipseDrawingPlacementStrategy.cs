/*
 * Places a new ellipse through three states kept on the rendering model's PlacementState:
 * PlacePointA, PlacePointB and Finished. Each placement step both advances the state and moves the
 * selection, so the selected dot is always the shape MoveCurrentPoint drags: O with PlacePointA, C
 * with PlacePointB, and none once Finished. In Finished, moves and placements do nothing.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Drawings.Selection;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Ellipse
{
	/// <summary>
	/// The prototype starts as a point in the middle of the screen. While point A is placed the whole
	/// ellipse follows the finger through O; then corner C is dragged out.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(IEllipseDrawingPlacementStrategy))]
	public class EllipseDrawingPlacementStrategy : DrawingPlacementStrategyBase<IUIThreadEllipse, IEllipseRenderingModel>,
	                                               IEllipseDrawingPlacementStrategy
	{
		private readonly IEllipseCreateRenderingModelService _ellipseCreateRenderingModelService;
		private readonly IEllipseInteractionStrategy _ellipseInteractionStrategy;

		public EllipseDrawingPlacementStrategy(IEllipseCreateRenderingModelService ellipseCreateRenderingModelService,
		                                       IEllipseInteractionStrategy ellipseInteractionStrategy)
		{
			_ellipseCreateRenderingModelService = ellipseCreateRenderingModelService;
			_ellipseInteractionStrategy = ellipseInteractionStrategy;
		}

		protected override IEllipseRenderingModel CreatePrototypeRenderingModel(IUIThreadEllipse drawing, Bounds screenBounds,
			IUIThreadTransformationsProvider transformationsProvider, IThreadSafeChartSymbol threadSafeSymbol)
		{
			// Both corners start on the centre, so every dot coincides until the first drag. For
			// example, screen bounds of 400 by 800 give (200, 400) for both A and C.
			var center = new PixelCoordinates(screenBounds.Width / 2, screenBounds.Height / 2);
			var renderingModel = _ellipseCreateRenderingModelService.Create(drawing, center, center);
			renderingModel.Select(new SelectedEllipse(RectangleSelectedShape.O));
			renderingModel.PlacementState = TwoPointsPlacementState.PlacePointA;
			return renderingModel;
		}

		protected override void MoveCurrentPoint(IEllipseRenderingModel renderingModel, PixelCoordinates newCenterCoordinates,
			IUIThreadTransformationsProvider uiThreadTransformationsProvider, Bounds screenBounds)
		{
			// In PlacePointB the dragged shape is CDotShape rather than a B dot, because the state
			// names are shared with two-point placements.
			switch (renderingModel.PlacementState)
			{
				case TwoPointsPlacementState.PlacePointA:
					_ellipseInteractionStrategy.MoveShape(renderingModel, renderingModel.ODotShape, newCenterCoordinates,
						uiThreadTransformationsProvider, screenBounds);
					break;
				case TwoPointsPlacementState.PlacePointB:
					_ellipseInteractionStrategy.MoveShape(renderingModel, renderingModel.CDotShape, newCenterCoordinates,
						uiThreadTransformationsProvider, screenBounds);
					break;
				case TwoPointsPlacementState.Finished:
					break;
				default:
					// Any value outside the three states throws rather than being ignored.
					throw new ArgumentOutOfRangeException();
			}
		}

		protected override void PlaceCurrentPoint(IEllipseRenderingModel renderingModel)
		{
			// Each placement advances exactly one state, and in Finished extra taps are harmless
			// no-ops.
			switch (renderingModel.PlacementState)
			{
				case TwoPointsPlacementState.PlacePointA:
					renderingModel.Select(new SelectedEllipse(RectangleSelectedShape.C));
					renderingModel.PlacementState = TwoPointsPlacementState.PlacePointB;
					break;
				case TwoPointsPlacementState.PlacePointB:
					renderingModel.Select(SelectedShape.Nothing);
					renderingModel.PlacementState = TwoPointsPlacementState.Finished;
					break;
				case TwoPointsPlacementState.Finished:
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// True only once the second placement has run.
		/// </summary>
		protected override bool IsDrawingFinished(IEllipseRenderingModel renderingModel)
		{
			return renderingModel.PlacementState is TwoPointsPlacementState.Finished;
		}
	}
}
