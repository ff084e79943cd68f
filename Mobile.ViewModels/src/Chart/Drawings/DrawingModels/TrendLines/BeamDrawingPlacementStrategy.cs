/*
 * Handles the placement of two-point lines. A generic base class is shared by beams and arrow
 * lines, and two registered subclasses only supply their interaction strategies. The base builds a
 * zero-length prototype through the strategy's Create. In the PlacePointA state a move drags the
 * whole line through its middle marker; in PlacePointB it drags the end marker. Placement taps
 * advance both the state and the selection.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Drawings.Selection;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines
{
	/// <summary>
	/// The prototype starts as a point in the middle of the screen; while point A is placed the
	/// whole line follows the finger through its middle marker, then the end marker is dragged.
	/// </summary>
	public abstract class BeamDrawingPlacementStrategyBase<TDrawing, TRenderingModel> : DrawingPlacementStrategyBase<TDrawing, TRenderingModel>
		where TDrawing : class, IUIThreadBeamBase
		where TRenderingModel : class, IBeamRenderingModel
	{
		/// <summary>
		/// Typed as the base class so that Create(drawing, start, end) can be called; the
		/// subclasses cast their injected interfaces to obtain it.
		/// </summary>
		private readonly BeamInteractionStrategyBase<TRenderingModel, TDrawing> _interactionStrategy;

		protected BeamDrawingPlacementStrategyBase(BeamInteractionStrategyBase<TRenderingModel, TDrawing> interactionStrategy)
		{
			_interactionStrategy = interactionStrategy;
		}

		protected override TRenderingModel CreatePrototypeRenderingModel(TDrawing drawing, Bounds screenBounds,
			IUIThreadTransformationsProvider transformationsProvider, IThreadSafeChartSymbol threadSafeSymbol)
		{
			var center = new PixelCoordinates(screenBounds.Width / 2, screenBounds.Height / 2);
			// Start and end are both the centre, so the prototype line has zero length and its
			// label initially reads "0.0°".
			var renderingModel = _interactionStrategy.Create(drawing, center, center);
			// The middle marker is selected so that the highlight matches the handle moved in the
			// PlacePointA state.
			renderingModel.Select(new SelectedBeam(BeamSelectedShape.Middle));
			renderingModel.PlacementState = TwoPointsPlacementState.PlacePointA;
			return renderingModel;
		}

		protected override void MoveCurrentPoint(TRenderingModel renderingModel, PixelCoordinates newCenterCoordinates,
			IUIThreadTransformationsProvider uiThreadTransformationsProvider, Bounds screenBounds)
		{
			switch (renderingModel.PlacementState)
			{
				case TwoPointsPlacementState.PlacePointA:
					// MoveShape also runs OnLineMoved, so the angle label (and an arrow head)
					// follow each move.
					_interactionStrategy.MoveShape(renderingModel, renderingModel.LineModel.MiddleMarkerShape, newCenterCoordinates,
						uiThreadTransformationsProvider, screenBounds);
					break;
				case TwoPointsPlacementState.PlacePointB:
					// The start marker keeps the place chosen in the first step, and only the end
					// marker follows the finger.
					_interactionStrategy.MoveShape(renderingModel, renderingModel.LineModel.EndMarkerShape, newCenterCoordinates,
						uiThreadTransformationsProvider, screenBounds);
					break;
				// Moves that arrive after placement has finished are ignored.
				case TwoPointsPlacementState.Finished:
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		protected override void PlaceCurrentPoint(TRenderingModel renderingModel)
		{
			switch (renderingModel.PlacementState)
			{
				case TwoPointsPlacementState.PlacePointA:
					// Selection and state change together, so the end marker is highlighted while
					// it is being dragged.
					renderingModel.Select(new SelectedBeam(BeamSelectedShape.End));
					renderingModel.PlacementState = TwoPointsPlacementState.PlacePointB;
					break;
				case TwoPointsPlacementState.PlacePointB:
					// The second placement clears the selection and ends the sequence.
					renderingModel.Select(SelectedShape.Nothing);
					renderingModel.PlacementState = TwoPointsPlacementState.Finished;
					break;
				case TwoPointsPlacementState.Finished:
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		protected override bool IsDrawingFinished(TRenderingModel renderingModel)
		{
			// The base class reads this to tell when both points have been placed.
			return renderingModel.PlacementState is TwoPointsPlacementState.Finished;
		}
	}

	[Export(InstanceKind.Singleton, typeof(IBeamDrawingPlacementStrategy))]
	public sealed class BeamDrawingPlacementStrategy : BeamDrawingPlacementStrategyBase<IUIThreadBeam, IBeamRenderingModel>, IBeamDrawingPlacementStrategy
	{
		public BeamDrawingPlacementStrategy(IBeamInteractionStrategy beamInteractionStrategy)
			: base((BeamInteractionStrategy)beamInteractionStrategy)
		{
		}
	}

	[Export(InstanceKind.Singleton, typeof(IArrowLineDrawingPlacementStrategy))]
	public sealed class ArrowLineDrawingPlacementStrategy : BeamDrawingPlacementStrategyBase<IUIThreadArrowLine, IArrowLineRenderingModel>,
	                                                        IArrowLineDrawingPlacementStrategy
	{
		public ArrowLineDrawingPlacementStrategy(IArrowLineInteractionStrategy arrowLineInteractionStrategy)
			: base((ArrowLineInteractionStrategy)arrowLineInteractionStrategy)
		{
		}
	}
}
