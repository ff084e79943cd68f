/*
 * Two cooperating bases for pivot-line drawings. The interaction base works the line through an
 * IThreePointsLineInteractionStrategy: it builds rendering models from two pixel points and writes
 * marker positions back into the drawing's start and end points. After each line move or
 * transformation change it has the subclass update or adjust the levels. The placement base uses
 * that interaction base to create a prototype and steps a TwoPointsPlacementState from PlacePointA
 * to PlacePointB to Finished, changing which marker is selected and dragged. Subclasses supply
 * access to the points, the pivot line, the state, the style and the levels.
 */
using System;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Selection;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Panels.Drawings;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement
{
	/// <summary>
	/// Shared by the Fibonacci drawings built on a pivot line: the stored state is the line's start
	/// and end; the levels are rebuilt from the line after every change.
	/// </summary>
	public abstract class PivotLineInteractionStrategyBase<TRenderingModel, TDrawing> : AbstractRenderingModelInteractionStrategy<TRenderingModel, TDrawing>
		where TRenderingModel : class, IRenderingModel
		where TDrawing : class, IUIThreadDrawing
	{
		protected readonly IThreePointsLineInteractionStrategy LineInteractionStrategy;
		protected readonly ILineParametersFactory LineParametersFactory;
		private readonly IDuplicateTwoPointsRenderingModelService _duplicateTwoPointsRenderingModelService;

		protected PivotLineInteractionStrategyBase(UIThreadDrawingType drawingType, IThreePointsLineInteractionStrategy lineInteractionStrategy,
			ILineParametersFactory lineParametersFactory, IDuplicateTwoPointsRenderingModelService duplicateTwoPointsRenderingModelService)
			: base(drawingType)
		{
			LineInteractionStrategy = lineInteractionStrategy;
			LineParametersFactory = lineParametersFactory;
			_duplicateTwoPointsRenderingModelService = duplicateTwoPointsRenderingModelService;
		}

		protected abstract IPoint GetStartPoint(TDrawing drawing);
		protected abstract IPoint GetEndPoint(TDrawing drawing);
		protected abstract IThreePointsLineModel GetPivotLine(TRenderingModel renderingModel);
		protected abstract TRenderingModel CreateModel(TDrawing drawing, IThreePointsLineModel pivotLine, IThreadSafeChartSymbol threadSafeSymbol);
		/// <summary>
		/// UpdateLevels receives the drawing and runs on full updates. AdjustLevels receives only
		/// the model and runs after the line has moved by a drag or a transformation change.
		/// </summary>
		protected abstract void UpdateLevels(TRenderingModel renderingModel, TDrawing drawing, IUIThreadTransformationsProvider transformationsProvider, Bounds screenBounds);
		protected abstract void AdjustLevels(TRenderingModel renderingModel, IUIThreadTransformationsProvider transformationsProvider, Bounds screenBounds);
		protected abstract void UpdateStyle(TRenderingModel renderingModel, TDrawing drawing);

		/// <summary>
		/// Builds the line from two pixel points and wraps it in the subclass model. A full update
		/// then brings line parameters, levels, style and lock in line with the drawing before the
		/// model is returned.
		/// </summary>
		public TRenderingModel Create(TDrawing drawing, PixelCoordinates start, PixelCoordinates end, IThreadSafeChartSymbol threadSafeSymbol,
			IUIThreadTransformationsProvider transformationsProvider, Bounds screenBounds)
		{
			var renderingModel = CreateModel(drawing, LineInteractionStrategy.CreateRenderingModel(start, end), threadSafeSymbol);
			UpdateRenderingModel(renderingModel, drawing, transformationsProvider, screenBounds);
			return renderingModel;
		}

		public override TRenderingModel CreateRenderingModel(TDrawing drawing, Bounds screenBounds,
			IUIThreadTransformationsProvider transformationsProvider, IThreadSafeChartSymbol threadSafeSymbol)
		{
			// Converts the drawing's stored start and end points to pixels through the current
			// transformations.
			return Create(drawing, transformationsProvider.GetPixelCoordinates(GetStartPoint(drawing)),
				transformationsProvider.GetPixelCoordinates(GetEndPoint(drawing)), threadSafeSymbol, transformationsProvider, screenBounds);
		}

		public override TRenderingModel CreateRenderingModelForDuplicatedDrawing(TDrawing newUIThreadDrawing, TDrawing originalUIThreadDrawing,
			Bounds screenBounds, IUIThreadTransformationsProvider transformationsProvider, IThreadSafeChartSymbol threadSafeSymbol)
		{
			// The duplicate service receives the original's two points and returns the model built
			// by the callback for the new drawing, at the pixel points it passes in.
			return _duplicateTwoPointsRenderingModelService.Duplicate(transformationsProvider, GetStartPoint(originalUIThreadDrawing),
				GetEndPoint(originalUIThreadDrawing),
				(start, end) => Create(newUIThreadDrawing, start, end, threadSafeSymbol, transformationsProvider, screenBounds));
		}

		public override void UpdateRenderingModel(TRenderingModel renderingModel, TDrawing uiThreadDrawing,
			IUIThreadTransformationsProvider uiThreadTransformationsProvider, Bounds screenBounds)
		{
			// The pivot line is refreshed first, so UpdateLevels then works from the updated line.
			LineInteractionStrategy.UpdateRenderingModel(GetPivotLine(renderingModel), false, LineParametersFactory.CreateForPivotLine(uiThreadDrawing));
			UpdateLevels(renderingModel, uiThreadDrawing, uiThreadTransformationsProvider, screenBounds);
			UpdateStyle(renderingModel, uiThreadDrawing);
			// The lock state is copied from the drawing on every update, so a lock change shows on
			// the next update.
			renderingModel.IsLocked = uiThreadDrawing.IsLocked;
		}

		/// <summary>
		/// The inverse of creation: the start and end marker pixels become price and time on the
		/// drawing's points. The middle marker is not read.
		/// </summary>
		public override void UpdateDrawingPoints(TRenderingModel renderingModel, TDrawing uiThreadDrawing,
			IUIThreadTransformationsProvider uiThreadTransformationsProvider)
		{
			var pivotLine = GetPivotLine(renderingModel);
			var start = uiThreadTransformationsProvider.GetPoint(pivotLine.StartMarkerShape.PixelCoordinates);
			var end = uiThreadTransformationsProvider.GetPoint(pivotLine.EndMarkerShape.PixelCoordinates);
			GetStartPoint(uiThreadDrawing).Price = start.Price;
			GetStartPoint(uiThreadDrawing).DateTime = start.DateTime;
			GetEndPoint(uiThreadDrawing).Price = end.Price;
			GetEndPoint(uiThreadDrawing).DateTime = end.DateTime;
		}

		public override void MoveShape(TRenderingModel renderingModel, IShape shape, PixelCoordinates newCenterCoordinates,
			IUIThreadTransformationsProvider transformationsProvider, Bounds screenBounds)
		{
			// The line moves first, and AdjustLevels then works from its new position. Levels are
			// adjusted here, not rebuilt from the drawing.
			LineInteractionStrategy.MoveShape(GetPivotLine(renderingModel), shape, newCenterCoordinates);
			AdjustLevels(renderingModel, transformationsProvider, screenBounds);
		}

		public override void HandleTransformationChanges(TRenderingModel renderingModel, TDrawing uiThreadDrawing,
			IUIThreadTransformationsProvider transformationsProvider, Bounds screenBounds)
		{
			// The drawing's stored points go to the line strategy so the line can be placed again
			// under the changed transformations before the levels are adjusted.
			LineInteractionStrategy.HandleTransformationChanges(GetPivotLine(renderingModel), GetStartPoint(uiThreadDrawing),
				GetEndPoint(uiThreadDrawing), transformationsProvider);
			AdjustLevels(renderingModel, transformationsProvider, screenBounds);
		}

		public override IShape GetTappedShape(TRenderingModel renderingModel, PixelCoordinates pixelCoordinates)
		{
			// Only the pivot line is passed for hit testing.
			return LineInteractionStrategy.GetTappedShape(GetPivotLine(renderingModel), pixelCoordinates);
		}
	}

	/// <summary>
	/// The prototype starts as a point in the middle of the screen; while the first point is
	/// placed the whole pivot line follows the finger through its middle marker, then its end
	/// marker is dragged.
	/// </summary>
	public abstract class PivotLinePlacementStrategyBase<TDrawing, TRenderingModel> : DrawingPlacementStrategyBase<TDrawing, TRenderingModel>
		where TDrawing : class, IUIThreadDrawing
		where TRenderingModel : class, IRenderingModel
	{
		/// <summary>
		/// Creates the prototype and moves its markers during placement.
		/// </summary>
		private readonly PivotLineInteractionStrategyBase<TRenderingModel, TDrawing> _interactionStrategy;

		protected PivotLinePlacementStrategyBase(PivotLineInteractionStrategyBase<TRenderingModel, TDrawing> interactionStrategy)
		{
			_interactionStrategy = interactionStrategy;
		}

		/// <summary>
		/// Maps a beam shape to the subclass's own selection value.
		/// </summary>
		protected abstract SelectedShape Selected(BeamSelectedShape shape);
		protected abstract IThreePointsLineModel GetPivotLine(TRenderingModel renderingModel);
		protected abstract TwoPointsPlacementState GetState(TRenderingModel renderingModel);
		protected abstract void SetState(TRenderingModel renderingModel, TwoPointsPlacementState state);

		protected override TRenderingModel CreatePrototypeRenderingModel(TDrawing drawing, Bounds screenBounds,
			IUIThreadTransformationsProvider transformationsProvider, IThreadSafeChartSymbol threadSafeSymbol)
		{
			// Start and end both sit at the screen center, so the line begins with zero length;
			// for bounds of 800 by 600 both are at (400, 300).
			var center = new PixelCoordinates(screenBounds.Width / 2, screenBounds.Height / 2);
			var renderingModel = _interactionStrategy.Create(drawing, center, center, threadSafeSymbol, transformationsProvider, screenBounds);
			// The middle marker is selected so the first drags act on it.
			renderingModel.Select(Selected(BeamSelectedShape.Middle));
			SetState(renderingModel, TwoPointsPlacementState.PlacePointA);
			return renderingModel;
		}

		protected override void MoveCurrentPoint(TRenderingModel renderingModel, PixelCoordinates newCenterCoordinates,
			IUIThreadTransformationsProvider uiThreadTransformationsProvider, Bounds screenBounds)
		{
			switch (GetState(renderingModel))
			{
				case TwoPointsPlacementState.PlacePointA:
					// Each move goes through MoveShape, so the levels are adjusted on every step.
					_interactionStrategy.MoveShape(renderingModel, GetPivotLine(renderingModel).MiddleMarkerShape, newCenterCoordinates,
						uiThreadTransformationsProvider, screenBounds);
					break;
				case TwoPointsPlacementState.PlacePointB:
					// In this state only the end marker is passed to MoveShape.
					_interactionStrategy.MoveShape(renderingModel, GetPivotLine(renderingModel).EndMarkerShape, newCenterCoordinates,
						uiThreadTransformationsProvider, screenBounds);
					break;
				// Moves after placement has finished are ignored.
				case TwoPointsPlacementState.Finished:
					break;
				default:
					// A state outside the three known values throws.
					throw new ArgumentOutOfRangeException();
			}
		}

		protected override void PlaceCurrentPoint(TRenderingModel renderingModel)
		{
			switch (GetState(renderingModel))
			{
				case TwoPointsPlacementState.PlacePointA:
					// Placing point A selects the end marker, so the next moves drag point B.
					renderingModel.Select(Selected(BeamSelectedShape.End));
					SetState(renderingModel, TwoPointsPlacementState.PlacePointB);
					break;
				case TwoPointsPlacementState.PlacePointB:
					// Placing point B clears the selection and finishes; later calls change
					// nothing.
					renderingModel.Select(SelectedShape.Nothing);
					SetState(renderingModel, TwoPointsPlacementState.Finished);
					break;
				case TwoPointsPlacementState.Finished:
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		protected override bool IsDrawingFinished(TRenderingModel renderingModel)
		{
			// Only Finished counts as done, so a prototype still in PlacePointA or PlacePointB
			// reports false.
			return GetState(renderingModel) is TwoPointsPlacementState.Finished;
		}
	}
}
