/*
 * Builds the parameter view models that edit a chart drawing's properties, one factory method per
 * property or row. Each method wraps a property in a getter lambda and a setter lambda that
 * capture the drawing, so the view model reads current values and writes straight back to the
 * drawing. It passes along the validators, command factories, colour services and dialog services
 * the view model needs. The class keeps no state beyond these read-only injected services, so its
 * methods are independent and can be called in any order. Composite rows are built from the same
 * single-property view models that the simpler methods return.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Beam;
using Mobile.Domain.Drawings.Ellipse;
using Mobile.Domain.Drawings.EquidistantChannel;
using Mobile.Domain.Drawings.Levels;
using Mobile.Domain.Drawings.Rectangle;
using Mobile.Domain.Drawings.Selection;
using Mobile.Domain.Drawings.Text;
using Mobile.Domain.Time;
using Mobile.Domain.Trade.Calculations;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.EllipseSettings;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.RectangleSettings;
using Mobile.ViewModels.Chart.FullScreenChart.Alerts;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Chart.Symbol;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Controls.ColorPicker;
using Mobile.ViewModels.Dialogs.ColorPicker.Custom;
using Mobile.ViewModels.Dialogs.ColorPicker.Standard.Palette;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Settings;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
	/// <summary>
	/// The Export attribute registers this class under IDrawingParameterViewModelFactory with the
	/// "Chart" key and InstanceKind.Singleton. As a singleton, any state added to the class would
	/// be shared by every settings screen that uses it.
	/// </summary>
	[Export(InstanceKind.Singleton, "Chart", typeof (IDrawingParameterViewModelFactory))]
	public class DrawingParameterViewModelFactory : IDrawingParameterViewModelFactory
	{
		/// <summary>
		/// The injected services are stored once and handed unchanged to the view models built
		/// below; none of them is used directly by this class.
		/// </summary>
		private readonly IAsyncMobileRelayCommandFactory _asyncMobileRelayCommandFactory;
		private readonly IChartAlertMessageService _chartAlertMessageService;
		private readonly ICustomColorSelectionService _customColorSelectionService;
		private readonly IDialogService _dialogService;
		/// <summary>
		/// Supplies the selectable colour entries used by every ColorRowParameterViewModel built
		/// here.
		/// </summary>
		private readonly IColorViewModelFactory _drawingSheetSelectableColorViewModelFactory;
		private readonly IEllipseSelectedPointPositionDetectionService _ellipseSelectedPointPositionDetectionService;
		private readonly IFullScreenChartSymbolProvider _fullScreenChartSymbolProvider;
		/// <summary>
		/// Both number rows in this class (line dash, line width and text size) share this integer
		/// validator.
		/// </summary>
		private readonly IntegerParameterViewModelValidator _integerParameterViewModelValidator;
		private readonly IMainThreadDispatcher _mainThreadDispatcher;
		private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;
		private readonly INavigationCommandFactory _navigationCommandFactory;
		private readonly IPipsCalculationService _pipsCalculationService;
		private readonly PriceParameterViewModelValidator _priceParameterViewModelValidator;
		private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
		private readonly IRectangleSelectedPointPositionDetectionService _rectangleSelectedPointPositionDetectionService;
		private readonly IStandardColorPaletteProvider _standardColorPaletteProvider;
		private readonly IUserTimeService _userTimeService;
		private readonly IValidationAdapterFactory _validationAdapterFactory;

		/// <summary>
		/// All dependencies are assigned without null checks, so a missing service only shows up
		/// when a view model that uses it runs.
		/// </summary>
		public DrawingParameterViewModelFactory(IMainThreadDispatcher mainThreadDispatcher,
			IntegerParameterViewModelValidator integerParameterViewModelValidator,
			PriceParameterViewModelValidator priceParameterViewModelValidator,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory,
			IPipsCalculationService pipsCalculationService, IUserTimeService userTimeService,
			IStandardColorPaletteProvider standardColorPaletteProvider,
			ICustomColorSelectionService customColorSelectionService,
			IColorViewModelFactory drawingSheetSelectableColorViewModelFactory,
			IMobileRelayCommandFactory mobileRelayCommandFactory,
			IRectangleSelectedPointPositionDetectionService rectangleSelectedPointPositionDetectionService,
			IEllipseSelectedPointPositionDetectionService ellipseSelectedPointPositionDetectionService,
			IFullScreenChartSymbolProvider fullScreenChartSymbolProvider,
			INavigationCommandFactory navigationCommandFactory, IDialogService dialogService,
			IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory,
			IChartAlertMessageService chartAlertMessageService,
			IValidationAdapterFactory validationAdapterFactory)
		{
			_mainThreadDispatcher = mainThreadDispatcher;
			_integerParameterViewModelValidator = integerParameterViewModelValidator;
			_priceParameterViewModelValidator = priceParameterViewModelValidator;
			_privateCancellationTokenFactory = privateCancellationTokenFactory;
			_pipsCalculationService = pipsCalculationService;
			_userTimeService = userTimeService;
			_standardColorPaletteProvider = standardColorPaletteProvider;
			_customColorSelectionService = customColorSelectionService;
			_drawingSheetSelectableColorViewModelFactory = drawingSheetSelectableColorViewModelFactory;
			_mobileRelayCommandFactory = mobileRelayCommandFactory;
			_rectangleSelectedPointPositionDetectionService = rectangleSelectedPointPositionDetectionService;
			_ellipseSelectedPointPositionDetectionService = ellipseSelectedPointPositionDetectionService;
			_fullScreenChartSymbolProvider = fullScreenChartSymbolProvider;
			_navigationCommandFactory = navigationCommandFactory;
			_dialogService = dialogService;
			_asyncMobileRelayCommandFactory = asyncMobileRelayCommandFactory;
			_chartAlertMessageService = chartAlertMessageService;
			_validationAdapterFactory = validationAdapterFactory;
		}

		/// <summary>
		/// The getter reads LineDash from the drawing alone, but the setter calls
		/// SetLineDashIncludingLevels, so one edit also reaches the drawing's levels. The trailing
		/// constants 1, 0, 5 differ from the line width row's 1, 1, 5 only in the middle value.
		/// </summary>
		public INamedParameterViewModel CreateLineDashParameter(IMainThreadDrawingWithLines drawing)
		{
			return new DrawingNumberParameterViewModel<int>(
				_integerParameterViewModelValidator, _validationAdapterFactory,
				MobileStrings.LineDash, drawing, () => drawing.LineDash,
				value => { drawing.SetLineDashIncludingLevels(value); }, 1, 0, 5);
		}

		/// <summary>
		/// This works like the line dash row, with reads from LineWidth and writes through
		/// SetLineWidthIncludingLevels. Its constants are 1, 1, 5.
		/// </summary>
		public INamedParameterViewModel CreateLineWidthParameter(IMainThreadDrawingWithLines drawing)
		{
			return new DrawingNumberParameterViewModel<int>(
				_integerParameterViewModelValidator, _validationAdapterFactory,
				MobileStrings.LineWidth, drawing, () => drawing.LineWidth, value => { drawing.SetLineWidthIncludingLevels(value); },
				1, 1, 5);
		}

		/// <summary>
		/// The channel stores Distance as a double, while the pips view model works in nullable
		/// decimals, so the value is converted in both directions.
		/// </summary>
		public INamedParameterViewModel CreateDistancePipsParameter(
			IMainThreadEquidistantPriceChannel equidistantPriceChannel)
		{
			// The getter's explicit (decimal) cast follows the standard .NET rule: a NaN, infinite
			// or out-of-range double throws OverflowException instead of being clamped.
			return new PipsParameterViewModel(
				equidistantPriceChannel,
				() => (decimal) equidistantPriceChannel.Distance,
				value =>
				{
					// GetValueOrDefault turns a cleared (null) entry into 0, so an empty field
					// sets Distance to 0.0 rather than leaving the old value. For example, null
					// gives 0m and then 0.0, and 12.5m gives 12.5.
					equidistantPriceChannel.Distance = (double) value.GetValueOrDefault();
					// Assigning Distance alone does not raise the points update, so it is raised
					// here after the value changes. If this call is removed, whatever listens for
					// the channel's point updates is not told about the new distance.
					equidistantPriceChannel.RaisePointsUpdatedFromMainThread();
				},
				MobileStrings.PipsInPlural, 
				_fullScreenChartSymbolProvider, 
				_privateCancellationTokenFactory,
				_pipsCalculationService
			);
		}

		/// <summary>
		/// The caller supplies the accessors, so one method serves any price-valued point of any
		/// drawing. setValue defaults to null and is passed on as is; no substitute setter is built
		/// here.
		/// </summary>
		public INamedParameterViewModel CreatePriceParameter(IMainThreadDrawing drawing,
			Func<double?> getValue, Action<double> setValue = null)
		{
			return new PriceParameterViewModel(
				MobileStrings.Price, drawing, getValue, setValue,
				_priceParameterViewModelValidator,  
				_fullScreenChartSymbolProvider, 
				_privateCancellationTokenFactory,
				_mainThreadDispatcher
				, _validationAdapterFactory);
		}

		/// <summary>
		/// The accessors come from the caller, as in the price row. The setter takes a nullable
		/// DateTime, and the user time service goes to the view model along with them.
		/// </summary>
		public INamedParameterViewModel CreateDateTimeParameter(IMainThreadDrawing drawing,
			Func<DateTime?> getValue, Action<DateTime?> setValue)
		{
			return new DateTimeParameterViewModel(
				MobileStrings.Date, drawing, getValue, setValue, _userTimeService);
		}

		/// <summary>
		/// The colour accessors mirror the line rows: they read the drawing's own Argb and write
		/// with SetArgbIncludingLevels, so the colour also reaches the levels.
		/// </summary>
		public INamedParameterViewModel CreateColorParameter(IMainThreadDrawingWithLines drawing)
		{
			return new DrawingColorParameterViewModel(() => drawing.Argb,
				color => { drawing.SetArgbIncludingLevels(color); }, MobileStrings.Color, drawing);
		}
		
		/// <summary>
		/// This uses the same Argb read and SetArgbIncludingLevels write as CreateColorParameter.
		/// It also passes the command factory, the standard palette, custom colour selection and
		/// the selectable-colour factory for a row-style picker.
		/// </summary>
		public INamedParameterViewModel CreateColorRowParameter(IMainThreadDrawingWithLines drawing)
		{
			return new ColorRowParameterViewModel(drawing, () => drawing.Argb,
				color => { drawing.SetArgbIncludingLevels(color); }, MobileStrings.Color, _mobileRelayCommandFactory,
				_standardColorPaletteProvider, _customColorSelectionService, _drawingSheetSelectableColorViewModelFactory);
		}

		/// <summary>
		/// The explicit cast to IMainThreadDrawing is checked at runtime and throws
		/// InvalidCastException if the object passed in implements IShowPrices but not
		/// IMainThreadDrawing.
		/// </summary>
		public INamedParameterViewModel CreateShowPricesParameter(IShowPrices drawingWithShowPrices)
		{
			return new SwitchBooleanParameterViewModel(
				MobileStrings.ShowPrices, (IMainThreadDrawing) drawingWithShowPrices, 
				() => drawingWithShowPrices.ShowPrices,
				value => { drawingWithShowPrices.ShowPrices = value; }
			);
		}

		/// <summary>
		/// Only the level object is passed; no services or accessors are needed for this row.
		/// </summary>
		public IParameterViewModel CreateDrawingLevelParameter(IDrawingLevel drawingLevel)
		{
			return new LevelDrawingParameterViewModel(drawingLevel);
		}

		/// <summary>
		/// The title is used exactly as given; unlike the other rows, no localized label is chosen
		/// here.
		/// </summary>
		public INamedParameterViewModel CreateHeader(string title)
		{
			return new HeaderDrawingParameterViewModel(title);
		}

		/// <summary>
		/// The shape describes which part of the rectangle is selected. It goes to the view model
		/// together with the rectangle and the position detection service, and the header is built
		/// from them.
		/// </summary>
		public INamedParameterViewModel CreateRectangleCoordinatesHeader(
			RectangleSelectedShape shape,
			IMainThreadRectangle mainThreadRectangle)
		{
			return new RectangleCoordinatesHeaderViewModel(shape, mainThreadRectangle, _rectangleSelectedPointPositionDetectionService);
		}

		/// <summary>
		/// This mirrors the rectangle header. It takes the same RectangleSelectedShape type but
		/// uses the ellipse's own position detection service.
		/// </summary>
		public INamedParameterViewModel CreateEllipseCoordinatesHeader(
			RectangleSelectedShape shape,
			IMainThreadEllipse mainThreadEllipse)
		{
			return new EllipseCoordinatesHeaderViewModel(shape, mainThreadEllipse, _ellipseSelectedPointPositionDetectionService);
		}

		/// <summary>
		/// Like the show-prices switch, this casts its argument to IMainThreadDrawing and throws
		/// InvalidCastException if the drawing has the option but not that interface.
		/// </summary>
		public INamedParameterViewModel CreateExtendToInfinity(IDrawingWithExtendToInfinityOption drawing)
		{
			return new SwitchBooleanParameterViewModel(
				MobileStrings.ExtendToInfinity, (IMainThreadDrawing) drawing, 
				() => drawing.ExtendToInfinity,
				value => { drawing.ExtendToInfinity = value; }
			);
		}

		/// <summary>
		/// The same cast rule applies here: the option interface alone is not enough, and the
		/// object must also be an IMainThreadDrawing.
		/// </summary>
		public INamedParameterViewModel CreateShowAngle(IDrawingWithShowAngleOption drawing)
		{
			return new SwitchBooleanParameterViewModel(
				MobileStrings.ShowAngle, (IMainThreadDrawing) drawing, 
				() => drawing.ShowAngle,
				value => { drawing.ShowAngle = value; }
			);
		}

		/// <summary>
		/// No cast is needed here, because the text drawing is passed directly as the switch's
		/// owning drawing.
		/// </summary>
		public INamedParameterViewModel CreateIsBoldRowParameter(IMainThreadText mainThreadText)
		{
			return new SwitchBooleanParameterViewModel(
				MobileStrings.Bold, mainThreadText, 
				() => mainThreadText.IsBold,
				value => { mainThreadText.IsBold = value; }
			);
		}

		/// <summary>
		/// This switch binds IsItalic in the same way the bold switch binds IsBold.
		/// </summary>
		public INamedParameterViewModel CreateIsItalicRowParameter(IMainThreadText mainThreadText)
		{
			return new SwitchBooleanParameterViewModel(MobileStrings.Italic, mainThreadText,
				() => mainThreadText.IsItalic,
				value => { mainThreadText.IsItalic = value; }
			);
		}

		/// <summary>
		/// The slider's minimum and maximum are read from the drawing once, when the view model is
		/// created. Only the opacity value itself is re-read on each access through the getter.
		/// </summary>
		public INamedParameterViewModel CreateTextOpacity(IMainThreadText textDrawing)
		{
			return new SliderOpacityDrawingParameterViewModel(
				textDrawing.MinTextOpacity,
				textDrawing.MaxTextOpacity,
				getValue: () => textDrawing.TextColorOpacityPercent,
				setValue: value => { textDrawing.TextColorOpacityPercent = value; }, 
				textDrawing);
		}

		/// <summary>
		/// This is the border counterpart of the text opacity slider, with limits taken from
		/// MinBorderOpacity and MaxBorderOpacity.
		/// </summary>
		public INamedParameterViewModel CreateTextBorderOpacity(IMainThreadText textDrawing)
		{
			return new SliderOpacityDrawingParameterViewModel(
				textDrawing.MinBorderOpacity,
				textDrawing.MaxBorderOpacity,
				getValue: () => textDrawing.BorderOpacityPercent,
				setValue: value => { textDrawing.BorderOpacityPercent = value; }, 
				textDrawing);
		}

		/// <summary>
		/// This is the background counterpart, with limits from MinBackgroundOpacity and
		/// MaxBackgroundOpacity.
		/// </summary>
		public INamedParameterViewModel CreateTextBackgroundOpacity(IMainThreadText textDrawing)
		{
			return new SliderOpacityDrawingParameterViewModel(
				textDrawing.MinBackgroundOpacity,
				textDrawing.MaxBackgroundOpacity,
				getValue: () => textDrawing.BackgroundColorOpacityPercent,
				setValue: value => { textDrawing.BackgroundColorOpacityPercent = value; }, 
				textDrawing);
		}

		/// <summary>
		/// This is the general opacity slider for any drawing with an opacity setting, bounded by
		/// the drawing's own MinOpacity and MaxOpacity.
		/// </summary>
		public INamedParameterViewModel CreateOpacitySlider(IDrawingWithOpacity drawing)
		{
			return new SliderOpacityDrawingParameterViewModel(
				drawing.MinOpacity,
				drawing.MaxOpacity,
				getValue: () => drawing.OpacityPercent,
				setValue: value => { drawing.OpacityPercent = value; },
				drawing);
		}

		/// <summary>
		/// The levels row gets the navigation command factory, so levels are edited through
		/// navigation rather than inline.
		/// </summary>
		public IParameterViewModel CreateDrawingLevels(IMainThreadDrawing drawing)
		{
			return new DrawingLevelsParameterViewModel(drawing, _navigationCommandFactory);
		}

		/// <summary>
		/// The three-button magnet selector uses the chart alert message service and the
		/// synchronous command factory.
		/// </summary>
		public IParameterViewModel CreateThreeButtonsMagnetType(IMainThreadDrawing drawing)
		{
			return new MagnetTypeThreeButtonsParameterViewModel(drawing, _chartAlertMessageService, _mobileRelayCommandFactory);
		}

		/// <summary>
		/// The dialog-based magnet selector uses the dialog service and the asynchronous command
		/// factory, unlike the three-button variant.
		/// </summary>
		public IParameterViewModel CreateMagnetTypeSelector(IMainThreadDrawing drawing)
		{
			return new MagnetTypeSelectorParameterViewModel(drawing, _dialogService, _asyncMobileRelayCommandFactory);
		}

		/// <summary>
		/// This returns ITextParameterViewModel rather than a named parameter. The view model gets
		/// no label and no drawing, only the Text accessors and the validation adapter factory.
		/// </summary>
		public ITextParameterViewModel CreateTextParameter(IMainThreadText mainThreadText)
		{
			return new TextParameterViewModel(
				getValue: () => mainThreadText.Text,
				setValue: value => { mainThreadText.Text = value; },
				_validationAdapterFactory);
		}

		/// <summary>
		/// This number row reuses the integer validator with the constants 1, 1, 76. The setter
		/// assigns TextSize directly, with no IncludingLevels variant.
		/// </summary>
		public INamedParameterViewModel CreateTextSizeRowParameter(IMainThreadText mainThreadText)
		{
			return new DrawingNumberParameterViewModel<int>(
				_integerParameterViewModelValidator, _validationAdapterFactory,
				MobileStrings.Size_ForTextSize, mainThreadText, () => mainThreadText.TextSize,
				value => { mainThreadText.TextSize = value; }, 1, 1, 76);
		}

		/// <summary>
		/// All three children bind to the same text colour state. The first two both read and write
		/// TextArgb, and the slider edits TextColorOpacityPercent, so changing one is visible
		/// through the others' getters.
		/// </summary>
		public INamedParameterViewModel CreateTextColorAndOpacityRowParameter(IMainThreadText textDrawing)
		{
			// The first child comes from CreateTextColorParameter, and the cast is needed because
			// that method is declared as returning INamedParameterViewModel. The cast holds only
			// while that method keeps constructing a DrawingColorParameterViewModel; any other
			// type would throw InvalidCastException here.
			return new ColorAndOpacityRowParameterViewModel(
				(DrawingColorParameterViewModel) CreateTextColorParameter(textDrawing),
				new ColorRowParameterViewModel(
					textDrawing,
					() => textDrawing.TextArgb,
					color => { textDrawing.TextArgb = color; },
					MobileStrings.Color,
					_mobileRelayCommandFactory, _standardColorPaletteProvider, _customColorSelectionService,
					_drawingSheetSelectableColorViewModelFactory),
				new SliderOpacityDrawingParameterViewModel(
					textDrawing.MinTextOpacity,
					textDrawing.MaxTextOpacity,
					getValue: () => textDrawing.TextColorOpacityPercent,
					setValue: value => { textDrawing.TextColorOpacityPercent = value; }, 
					textDrawing)
			);
		}

		/// <summary>
		/// This has the same three-part layout as the text colour row, but all children bind to
		/// BorderArgb and BorderOpacityPercent. Its first child is constructed inline instead of
		/// through CreateTextBorderColorParameter.
		/// </summary>
		public INamedParameterViewModel CreateTextBorderColorAndOpacityRowParameter(IMainThreadText textDrawing)
		{
			return new ColorAndOpacityRowParameterViewModel(
				new DrawingColorParameterViewModel(
					getValue: () => textDrawing.BorderArgb,
					setValue: color => { textDrawing.BorderArgb = color; },
					MobileStrings.Color, textDrawing
				),
				new ColorRowParameterViewModel(
					textDrawing,
					() => textDrawing.BorderArgb,
					color => { textDrawing.BorderArgb = color; },
					MobileStrings.Color,
					_mobileRelayCommandFactory, _standardColorPaletteProvider, _customColorSelectionService,
					_drawingSheetSelectableColorViewModelFactory),
				new SliderOpacityDrawingParameterViewModel(
					textDrawing.MinBorderOpacity,
					textDrawing.MaxBorderOpacity,
					getValue: () => textDrawing.BorderOpacityPercent,
					setValue: value => { textDrawing.BorderOpacityPercent = value; }, 
					textDrawing)
			);
		}
		
		/// <summary>
		/// This is the background version of the same layout, with every child bound to
		/// BackgroundArgb and BackgroundColorOpacityPercent.
		/// </summary>
		public INamedParameterViewModel CreateTextBackgroundColorAndOpacityRowParameter(IMainThreadText textDrawing)
		{
			return new ColorAndOpacityRowParameterViewModel(
				new DrawingColorParameterViewModel(
					getValue: () => textDrawing.BackgroundArgb,
					setValue: color => { textDrawing.BackgroundArgb = color; },
					MobileStrings.Color, textDrawing
				),
				new ColorRowParameterViewModel(
					textDrawing,
					() => textDrawing.BackgroundArgb,
					color => { textDrawing.BackgroundArgb = color; },
					MobileStrings.Color,
					_mobileRelayCommandFactory, _standardColorPaletteProvider, _customColorSelectionService,
					_drawingSheetSelectableColorViewModelFactory),
				new SliderOpacityDrawingParameterViewModel(
					textDrawing.MinBackgroundOpacity,
					textDrawing.MaxBackgroundOpacity,
					getValue: () => textDrawing.BackgroundColorOpacityPercent,
					setValue: value => { textDrawing.BackgroundColorOpacityPercent = value; }, 
					textDrawing)
			);
		}

		/// <summary>
		/// The text colour row and the combined text colour row rely on this method returning a
		/// DrawingColorParameterViewModel, because the caller casts its result to that type.
		/// </summary>
		public INamedParameterViewModel CreateTextColorParameter(IMainThreadText textDrawing)
		{
			return new DrawingColorParameterViewModel(
				() => textDrawing.TextArgb,
				color => { textDrawing.TextArgb = color; }, 
				MobileStrings.Color, textDrawing);
		}

		/// <summary>
		/// This single colour view model binds BorderArgb with the same accessors used inline by
		/// the border colour-and-opacity row.
		/// </summary>
		public INamedParameterViewModel CreateTextBorderColorParameter(IMainThreadText textDrawing)
		{
			return new DrawingColorParameterViewModel(
				() => textDrawing.BorderArgb,
				color => { textDrawing.BorderArgb = color; },
				MobileStrings.Color, textDrawing);
		}

		/// <summary>
		/// This single colour view model binds BackgroundArgb with the same accessors used inline
		/// by the background colour-and-opacity row.
		/// </summary>
		public INamedParameterViewModel CreateTextBackgroundColorParameter(IMainThreadText textDrawing)
		{
			return new DrawingColorParameterViewModel(
				() => textDrawing.BackgroundArgb,
				color => { textDrawing.BackgroundArgb = color; }, 
				MobileStrings.Color, textDrawing);
		}
	}
}
