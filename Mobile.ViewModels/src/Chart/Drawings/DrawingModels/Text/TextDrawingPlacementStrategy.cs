/*
 * Drives the two-step placement of a new text box. A prototype is first created at the drawing's
 * stored size with its A corner at the screen centre. The placement state on the model then
 * selects whether a finger move drags the whole box through O or resizes it through C. Each
 * placement tap advances the state and the selection together until Finished.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Drawings.Selection;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Symbol;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Text
{
	/// <summary>
	/// The prototype starts in the middle of the screen at the drawing's size. While point A is placed
	/// the whole box follows the finger through O; then corner C is dragged out.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(ITextDrawingPlacementStrategy))]
	public class TextDrawingPlacementStrategy : DrawingPlacementStrategyBase<IUIThreadText, ITextRenderingModel>,
	                                               ITextDrawingPlacementStrategy
	{
		private readonly ITextCreateRenderingModelService _textCreateRenderingModelService;
		private readonly ITextInteractionStrategy _textInteractionStrategy;

		public TextDrawingPlacementStrategy(ITextCreateRenderingModelService textCreateRenderingModelService,
		                                       ITextInteractionStrategy textInteractionStrategy)
		{
			_textCreateRenderingModelService = textCreateRenderingModelService;
			_textInteractionStrategy = textInteractionStrategy;
		}

		protected override ITextRenderingModel CreatePrototypeRenderingModel(IUIThreadText drawing, Bounds screenBounds,
			IUIThreadTransformationsProvider transformationsProvider, IThreadSafeChartSymbol threadSafeSymbol)
		{
			// Unlike the rectangle prototype, the box is not zero-sized. The centre of the screen
			// becomes corner A, not the middle of the box.
			var center = new PixelCoordinates(screenBounds.Width / 2, screenBounds.Height / 2);
			// For example, a 400 by 800 screen and a size that converts to 240 by 80 pixels give
			// A(200, 400) and C(440, 480).
			var corner = new PixelCoordinates(center.X + drawing.WidthInDp.ToPixels(), center.Y + drawing.HeightInDp.ToPixels());
			var renderingModel = _textCreateRenderingModelService.Create(drawing, center, corner);
			// O is selected so that the highlight matches the handle dragged in the PlacePointA
			// state.
			renderingModel.Select(new SelectedText(RectangleSelectedShape.O));
			renderingModel.PlacementState = TwoPointsPlacementState.PlacePointA;
			return renderingModel;
		}

		protected override void MoveCurrentPoint(ITextRenderingModel renderingModel, PixelCoordinates newCenterCoordinates,
			IUIThreadTransformationsProvider uiThreadTransformationsProvider, Bounds screenBounds)
		{
			switch (renderingModel.PlacementState)
			{
				case TwoPointsPlacementState.PlacePointA:
					// Dragging O carries the whole box along at its current size.
					_textInteractionStrategy.MoveShape(renderingModel, renderingModel.ODotShape, newCenterCoordinates,
						uiThreadTransformationsProvider, screenBounds);
					break;
				case TwoPointsPlacementState.PlacePointB:
					// In the second step C is dragged while A stays where the first step left it,
					// so the box is resized.
					_textInteractionStrategy.MoveShape(renderingModel, renderingModel.CDotShape, newCenterCoordinates,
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

		protected override void PlaceCurrentPoint(ITextRenderingModel renderingModel)
		{
			switch (renderingModel.PlacementState)
			{
				case TwoPointsPlacementState.PlacePointA:
					// Selection and state change together, so the next moves resize the box
					// through C.
					renderingModel.Select(new SelectedText(RectangleSelectedShape.C));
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

		protected override bool IsDrawingFinished(ITextRenderingModel renderingModel)
		{
			// The base class reads this to decide when the text box has been fully placed.
			return renderingModel.PlacementState is TwoPointsPlacementState.Finished;
		}
	}
}
