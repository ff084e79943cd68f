using Core.Container.Attributes;
using Mobile.Domain.Chart;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Panels.Drawings;
using Mobile.Domain.Geometry;

using Mobile.ViewModels.Chart.Symbol;
using Mobile.ViewModels.Extensions;
using System;
using Mobile.Domain.Drawings.Selection;
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Text
{
	/// <summary>
	/// Shared interaction logic for text drawings. The stored state is the anchor A (price and time) and
	/// the box size; C, B, D and the five midpoint handles are derived from them.
	/// </summary>
	[ExportAttribute(InstanceKind.SingleInstance, "Chart", new[] { typeof(ITextInteractionStrategy) })]
	public sealed class TextInteractionStrategy : AbstractRenderingModelInteractionStrategy<ITextRenderingModel, UIThreadDrawings.IUIThreadText>, ITextInteractionStrategy
	{
		private readonly IDuplicateOnePointAndOneDevicePxPointRenderingModelService _duplicateRenderingModelService;
		private readonly IGetPixelCoordinatesForTextService _getPixelCoordinatesForTextService;
		private readonly ILineParametersFactory _lineParametersFactory;
		private readonly ITextParametersFactory _textParametersFactory;
		private readonly ITextCreateRenderingModelService _textCreateRenderingModelService;
		private readonly ISetPixelCoordinatesForTextShapesService _setPixelCoordinatesForTextShapesService;
		// Tap tolerance for the handles, converted with ToPixels. The same slack also widens the
		// TapBounds pre-check, so a handle sitting on the frame edge can still be hit from just
		// outside the text box.
		private readonly double _maxDotsTapDistanceInPixels = 20d.ToPixels();

		public TextInteractionStrategy(IGetPixelCoordinatesForTextService getPixelCoordinatesForTextService,
			ISetPixelCoordinatesForTextShapesService setPixelCoordinatesForTextShapesService,
			ITextCreateRenderingModelService textCreateRenderingModelService,
			ILineParametersFactory lineParametersFactory,
			IDuplicateOnePointAndOneDevicePxPointRenderingModelService duplicateRenderingModelService,
			ITextParametersFactory textParametersFactory)
			: base(UIThreadDrawingType.Text)
		{
			_getPixelCoordinatesForTextService = getPixelCoordinatesForTextService;
			_setPixelCoordinatesForTextShapesService = setPixelCoordinatesForTextShapesService;
			_textCreateRenderingModelService = textCreateRenderingModelService;
			_lineParametersFactory = lineParametersFactory;
			_duplicateRenderingModelService = duplicateRenderingModelService;
			_textParametersFactory = textParametersFactory;
		}

		public override ITextRenderingModel CreateRenderingModel(UIThreadDrawings.IUIThreadText drawing, Bounds screenBounds,
			IUIThreadTransformationsProvider transformationsProvider, IThreadSafeChartSymbol threadSafeSymbol)
		{
			return _textCreateRenderingModelService.CreateRenderingModel(drawing, screenBounds,
				transformationsProvider);
		}

		public override ITextRenderingModel CreateRenderingModelForDuplicatedDrawing(
			UIThreadDrawings.IUIThreadText newUIThreadText,
			UIThreadDrawings.IUIThreadText originalUIThreadText, Bounds screenBounds,
			IUIThreadTransformationsProvider uiThreadTransformationsProvider,
			IThreadSafeChartSymbol threadSafeSymbol)
		{
			// The copy is placed from the original's anchor and keeps its size. The new text supplies
			// only identity and style to the resulting model.
			return _duplicateRenderingModelService.Duplicate(
				uiThreadTransformationsProvider, 
				originalUIThreadText.APoint, 
				originalUIThreadText.WidthInDp,
				originalUIThreadText.HeightInDp,
				(startPixelCoordinates, endPixelCoordinates) =>
					_textCreateRenderingModelService.Create(newUIThreadText, startPixelCoordinates, endPixelCoordinates));
		}

		// Only style and lock state are refreshed here; positions are left as they are. The frame
		// gets border and text parameters and opacities, while the nine dots get the line colour only.
		public override void UpdateRenderingModel(ITextRenderingModel renderingModel, UIThreadDrawings.IUIThreadText drawing,
			IUIThreadTransformationsProvider transformationsProvider, Bounds screenBounds)
		{
			var lineArgb = drawing.Argb;
			var lineParameters = _lineParametersFactory.CreateFromDrawing(drawing);
			renderingModel.TextFrameShape.BorderLineParameters = lineParameters;
			renderingModel.TextFrameShape.BorderOpacityPercent = drawing.BorderOpacityPercent;
			renderingModel.TextFrameShape.TextParameters = _textParametersFactory.CreateFromDrawing(drawing);
			renderingModel.TextFrameShape.BackgroundOpacityPercent = drawing.BackgroundOpacityPercent;
			renderingModel.TextFrameShape.BackgroundArgb = drawing.BackgroundArgb;
			renderingModel.ADotShape.Argb = lineArgb;
			renderingModel.A1DotShape.Argb = lineArgb;
			renderingModel.BDotShape.Argb = lineArgb;
			renderingModel.B1DotShape.Argb = lineArgb;
			renderingModel.CDotShape.Argb = lineArgb;
			renderingModel.C1DotShape.Argb = lineArgb;
			renderingModel.DDotShape.Argb = lineArgb;
			renderingModel.D1DotShape.Argb = lineArgb;
			renderingModel.ODotShape.Argb = lineArgb;
			renderingModel.IsLocked = drawing.IsLocked;
		}

		public override IShape GetTappedShape(ITextRenderingModel renderingModel, PixelCoordinates pixelCoordinates)
		{
			// This is a cheap reject before the individual handle tests. Bounds are normalised, so
			// this works whichever corner A is.
			if (!renderingModel.TapBounds.Contains(pixelCoordinates, _maxDotsTapDistanceInPixels))
			{
				return null;
			}
			// The first match wins: corners and midpoints in fixed order, then O, then the frame
			// last. On a tiny text box the handles overlap, so A takes precedence over the
			// others. Reordering these checks changes which handle is grabbed.
			if (renderingModel.ADotShape.Boundary.Contains(pixelCoordinates, _maxDotsTapDistanceInPixels))
			{
				return renderingModel.ADotShape;
			}
			if (renderingModel.A1DotShape.Boundary.Contains(pixelCoordinates, _maxDotsTapDistanceInPixels))
			{
				return renderingModel.A1DotShape;
			}
			if (renderingModel.BDotShape.Boundary.Contains(pixelCoordinates, _maxDotsTapDistanceInPixels))
			{
				return renderingModel.BDotShape;
			}
			if (renderingModel.B1DotShape.Boundary.Contains(pixelCoordinates, _maxDotsTapDistanceInPixels))
			{
				return renderingModel.B1DotShape;
			}
			if (renderingModel.CDotShape.Boundary.Contains(pixelCoordinates, _maxDotsTapDistanceInPixels))
			{
				return renderingModel.CDotShape;
			}
			if (renderingModel.C1DotShape.Boundary.Contains(pixelCoordinates, _maxDotsTapDistanceInPixels))
			{
				return renderingModel.C1DotShape;
			}
			if (renderingModel.DDotShape.Boundary.Contains(pixelCoordinates, _maxDotsTapDistanceInPixels))
			{
				return renderingModel.DDotShape;
			}
			if (renderingModel.D1DotShape.Boundary.Contains(pixelCoordinates, _maxDotsTapDistanceInPixels))
			{
				return renderingModel.D1DotShape;
			}
			if (renderingModel.ODotShape.Boundary.Contains(pixelCoordinates, _maxDotsTapDistanceInPixels))
			{
				return renderingModel.ODotShape;
			}
			// The frame uses its own border hit test rather than the dot tolerance. A tap inside
			// the bounds that touches neither a handle nor the border returns null.
			if (renderingModel.TextFrameShape.IsTapped(pixelCoordinates))
			{
				return renderingModel.TextFrameShape;
			}
			return null;
		}

		public override void MoveShape(ITextRenderingModel renderingModel, IShape shape,
			PixelCoordinates newCoordinates, IUIThreadTransformationsProvider transformationsProvider, Bounds screenBounds)
		{
			(PixelCoordinates? relativeAPixelCoordinates, PixelCoordinates? relativeCPixelCoordinates) = _getPixelCoordinatesForTextService
				.CalculatePixelCoordinates(renderingModel, shape, newCoordinates);

			// If the service yields no A or no C for this shape, the drag step is ignored and the
			// model keeps its previous geometry.
			if ((relativeAPixelCoordinates.HasValue)
			    && (relativeCPixelCoordinates.HasValue))
			{
				_setPixelCoordinatesForTextShapesService
					.SetPixelCoordinatesForPoints(renderingModel, relativeAPixelCoordinates.Value, relativeCPixelCoordinates.Value);
			}
		}

		// Runs when the chart pans or zooms. Every handle and the frame are rebuilt from the
		// stored anchor and the box size, so screen positions follow the chart.
		public override void HandleTransformationChanges(ITextRenderingModel textRenderingModel, UIThreadDrawings.IUIThreadText uiThreadText,
			IUIThreadTransformationsProvider transformationsProvider, Bounds screenBounds)
		{
			var relativeAPixelCoordinates = transformationsProvider.GetPixelCoordinates(uiThreadText.APoint);
			var relativeCPixelCoordinates = new PixelCoordinates(relativeAPixelCoordinates.X + uiThreadText.WidthInDp.ToPixels(),
				relativeAPixelCoordinates.Y + uiThreadText.HeightInDp.ToPixels());
			_setPixelCoordinatesForTextShapesService
				.SetPixelCoordinatesForPoints(textRenderingModel, relativeAPixelCoordinates, relativeCPixelCoordinates);
		}

		// This is the reverse of HandleTransformationChanges: A is written back as a price and a time,
		// the distance from A to C as the box size.
		public override void UpdateDrawingPoints(ITextRenderingModel renderingModel, UIThreadDrawings.IUIThreadText uiThreadText,
			IUIThreadTransformationsProvider uiThreadTransformationsProvider)
		{
			var aPoint = uiThreadTransformationsProvider.GetPoint(renderingModel.ADotShape.PixelCoordinates);
			uiThreadText.APoint.Price = aPoint.Price;
			uiThreadText.APoint.DateTime = aPoint.DateTime;
			uiThreadText.WidthInDp = (renderingModel.CDotShape.PixelCoordinates.X - renderingModel.ADotShape.PixelCoordinates.X).ToDiu();
			uiThreadText.HeightInDp = (renderingModel.CDotShape.PixelCoordinates.Y - renderingModel.ADotShape.PixelCoordinates.Y).ToDiu();
		}
	}
}
