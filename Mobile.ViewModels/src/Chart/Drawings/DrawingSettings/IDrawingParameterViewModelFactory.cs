/*
 * Declares one factory for the individual settings entries a drawing can show: line style,
 * colours, prices, dates, distance, levels, magnet type, opacity and text styling. Each method
 * takes the narrowest drawing interface it needs, such as IMainThreadDrawingWithLines, IShowPrices
 * or IMainThreadText, so one factory serves many drawing kinds. Most methods return
 * INamedParameterViewModel. The level and magnet methods return plain IParameterViewModel, and the
 * text method returns ITextParameterViewModel.
 */
using System;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Beam;
using Mobile.Domain.Drawings.EquidistantChannel;
using Mobile.Domain.Drawings.Levels;
using Mobile.Domain.Drawings.Rectangle;
using Mobile.Domain.Drawings.Selection;
using Mobile.Domain.Drawings.Text;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
	public interface IDrawingParameterViewModelFactory
	{
		INamedParameterViewModel CreateLineDashParameter(IMainThreadDrawingWithLines drawing);

		INamedParameterViewModel CreateLineWidthParameter(IMainThreadDrawingWithLines drawing);

		INamedParameterViewModel CreateColorParameter(IMainThreadDrawingWithLines drawing);

		INamedParameterViewModel CreateColorRowParameter(IMainThreadDrawingWithLines drawing);

		INamedParameterViewModel CreateShowPricesParameter (IShowPrices drawingWithShowPrices);

		/// <summary>
		/// getValue reads a nullable double, while setValue takes a plain double. setValue is
		/// optional and defaults to null.
		/// </summary>
		INamedParameterViewModel CreatePriceParameter(IMainThreadDrawing drawing,
			Func<double?> getValue, Action<double> setValue = null);

		/// <summary>
		/// Same shape as CreatePriceParameter but for DateTime values. Here setValue also accepts a
		/// nullable value, and it too defaults to null.
		/// </summary>
		INamedParameterViewModel CreateDateTimeParameter(IMainThreadDrawing drawing,
			Func<DateTime?> getValue, Action<DateTime?> setValue = null);

		INamedParameterViewModel CreateDistancePipsParameter(IMainThreadEquidistantPriceChannel equidistantPriceChannel);

		/// <summary>
		/// Builds an entry for one IDrawingLevel, whereas CreateDrawingLevels below works from a
		/// whole drawing.
		/// </summary>
		IParameterViewModel CreateDrawingLevelParameter(IDrawingLevel drawingLevel);

		INamedParameterViewModel CreateHeader(string title);

		/// <summary>
		/// Takes the selected rectangle shape together with the rectangle itself.
		/// </summary>
		INamedParameterViewModel CreateRectangleCoordinatesHeader(RectangleSelectedShape shape, IMainThreadRectangle mainThreadRectangle);

		/// <summary>
		/// The ellipse header also takes a RectangleSelectedShape. The ellipse type is written with
		/// its namespace because no using covers it.
		/// </summary>
		INamedParameterViewModel CreateEllipseCoordinatesHeader(RectangleSelectedShape shape, Domain.Drawings.Ellipse.IMainThreadEllipse mainThreadEllipse);

		INamedParameterViewModel CreateExtendToInfinity(IDrawingWithExtendToInfinityOption drawing);

		INamedParameterViewModel CreateShowAngle(IDrawingWithShowAngleOption drawing);

		INamedParameterViewModel CreateOpacitySlider(IDrawingWithOpacity drawing);

		IParameterViewModel CreateDrawingLevels(IMainThreadDrawing drawing);

		INamedParameterViewModel CreateIsBoldRowParameter(IMainThreadText mainThreadText);

		INamedParameterViewModel CreateIsItalicRowParameter(IMainThreadText mainThreadText);

		/// <summary>
		/// Two magnet-type controls exist for any main-thread drawing: a three-button form and a
		/// selector.
		/// </summary>
		IParameterViewModel CreateThreeButtonsMagnetType(IMainThreadDrawing drawing);

		IParameterViewModel CreateMagnetTypeSelector(IMainThreadDrawing drawing);

		/// <summary>
		/// The only method returning ITextParameterViewModel, which gives callers the text Value
		/// and its MaxLength.
		/// </summary>
		ITextParameterViewModel CreateTextParameter(IMainThreadText mainThreadText);

		INamedParameterViewModel CreateTextSizeRowParameter(IMainThreadText mainThreadText);

		/// <summary>
		/// The row methods handle colour and opacity together. The separate colour and opacity
		/// methods below handle each one alone, for the text, its border and its background.
		/// </summary>
		INamedParameterViewModel CreateTextColorAndOpacityRowParameter(IMainThreadText mainThreadText);

		INamedParameterViewModel CreateTextBackgroundColorAndOpacityRowParameter(IMainThreadText mainThreadText);

		INamedParameterViewModel CreateTextBorderColorAndOpacityRowParameter(IMainThreadText mainThreadText);

		INamedParameterViewModel CreateTextColorParameter(IMainThreadText mainThreadText);

		INamedParameterViewModel CreateTextBorderColorParameter(IMainThreadText mainThreadText);

		INamedParameterViewModel CreateTextBackgroundColorParameter(IMainThreadText mainThreadText);

		INamedParameterViewModel CreateTextOpacity(IMainThreadText drawing);

		INamedParameterViewModel CreateTextBorderOpacity(IMainThreadText drawing);

		INamedParameterViewModel CreateTextBackgroundOpacity(IMainThreadText drawing);
	}
}
