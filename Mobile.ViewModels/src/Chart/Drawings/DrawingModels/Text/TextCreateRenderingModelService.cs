/*
 * Builds text box rendering models, either from a stored text drawing or from two given pixel
 * corners. The drawing path converts only A from chart coordinates and derives C from the stored
 * size. As a result, zooming or scrolling moves the box with its anchor but does not stretch it.
 * Both paths end in Create, which copies the border, background and lock settings onto the model
 * the factory returns.
 */
using Core.Container.Attributes;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Text
{
	/// <summary>
	/// A text box is anchored at A (a price and a time); its size is kept in device-independent
	/// units, so C is A plus the box size in pixels.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(ITextCreateRenderingModelService))]
	public sealed class TextCreateRenderingModelService : ITextCreateRenderingModelService
	{
		private readonly ITextRenderingModelFactory _textRenderingModelFactory;

		public TextCreateRenderingModelService(ITextRenderingModelFactory textRenderingModelFactory)
		{
			_textRenderingModelFactory = textRenderingModelFactory;
		}

		public ITextRenderingModel CreateRenderingModel(IUIThreadText uiThreadText, Bounds screenBounds,
			IUIThreadTransformationsProvider uiThreadTransformationsProvider)
		{
			var a = uiThreadTransformationsProvider.GetPixelCoordinates(uiThreadText.APoint);
			// C lies to the right of and below A, because screen Y grows downwards. For example,
			// if ToPixels turns 120 and 40 into 240 and 80, then A(100, 50) gives C(340, 130).
			var c = new PixelCoordinates(a.X + uiThreadText.WidthInDp.ToPixels(), a.Y + uiThreadText.HeightInDp.ToPixels());
			return Create(uiThreadText, a, c);
		}

		public ITextRenderingModel Create(IUIThreadText uiThreadText, PixelCoordinates aPixelCoordinates, PixelCoordinates cPixelCoordinates)
		{
			var renderingModel = _textRenderingModelFactory.Create(uiThreadText, aPixelCoordinates, cPixelCoordinates);
			// Border and background styling is applied after the factory has built the frame, and
			// it overrides whatever the frame held before.
			renderingModel.TextFrameShape.BorderOpacityPercent = uiThreadText.BorderOpacityPercent;
			renderingModel.TextFrameShape.BackgroundOpacityPercent = uiThreadText.BackgroundOpacityPercent;
			renderingModel.TextFrameShape.BackgroundArgb = uiThreadText.BackgroundArgb;
			renderingModel.IsLocked = uiThreadText.IsLocked;
			return renderingModel;
		}
	}
}
