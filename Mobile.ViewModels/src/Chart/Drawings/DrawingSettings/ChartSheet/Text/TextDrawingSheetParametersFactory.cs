/*
 * Turns a text drawing into its sheet rows. Create is an iterator: rows are built one at a time as
 * the caller enumerates, and each enumeration builds a new set. Every row closes over the same
 * textDrawing. Toggle rows read and write bold and italic through lambdas. Size and colour rows
 * get lambdas that build their editor parameters only when those are invoked.
 */
using System.Collections.Generic;
using Mobile.Domain.Drawings.Text;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Text
{
    /// <summary>
    /// Rows of a text drawing in sheet order: size, bold, italic, then text, border and background
    /// colours. Colour rows read the drawing's current colour on each access.
    /// </summary>
    public class TextDrawingSheetParametersFactory : ITextDrawingSheetParametersFactory
    {
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;
        private readonly IDrawingParameterViewModelFactory _parameterFactory;

        public TextDrawingSheetParametersFactory(IDrawingParameterViewModelFactory parameterFactory, IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            _parameterFactory = parameterFactory;
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
        }

        /// <summary>
        /// Nothing runs until enumeration starts, and enumerating twice creates two independent
        /// sets of rows. Toggle rows subscribe to textDrawing.SettingsChanged as they are built, so
        /// every enumerated row must be disposed.
        /// </summary>
        public IEnumerable<IDrawingParametersSheetParameterViewModel> Create(IMainThreadText textDrawing)
        {
            // Each call of this lambda creates a new text-size editor, so reopening the row builds
            // a fresh editor. The trailing true is the only such flag besides the text colour
            // row's.
            yield return new DrawingParametersSheetTextSizeParameterViewModel(textDrawing, _mobileRelayCommandFactory,
                () => new IParameterViewModel[] { _parameterFactory.CreateTextSizeRowParameter(textDrawing) }, true);

            // Tapping this row runs the setter with the negated getter. For example, IsBold false
            // becomes true.
            yield return new DrawingParametersSheetToggleParameterViewModel(textDrawing, () => textDrawing.IsBold, value => textDrawing.IsBold = value,
                _mobileRelayCommandFactory, SheetDrawingParameterIcon.Bold);

            yield return new DrawingParametersSheetToggleParameterViewModel(textDrawing, () => textDrawing.IsItalic, value => textDrawing.IsItalic = value,
                _mobileRelayCommandFactory, SheetDrawingParameterIcon.Italic);

            // The colour getter is a lambda, so the row shows TextArgb as it is when read. The
            // last argument is true here and false for the border and background rows.
            yield return new DrawingParametersSheetColorParameterViewModel(() => textDrawing.TextArgb, _mobileRelayCommandFactory,
                () => new IParameterViewModel[] { _parameterFactory.CreateTextColorAndOpacityRowParameter(textDrawing) },
                SheetDrawingParameterIcon.TextColor, textDrawing, true);

            yield return new DrawingParametersSheetColorParameterViewModel(() => textDrawing.BorderArgb, _mobileRelayCommandFactory,
                () => new IParameterViewModel[] { _parameterFactory.CreateTextBorderColorAndOpacityRowParameter(textDrawing) },
                SheetDrawingParameterIcon.BorderColor, textDrawing, false);

            yield return new DrawingParametersSheetColorParameterViewModel(() => textDrawing.BackgroundArgb, _mobileRelayCommandFactory,
                () => new IParameterViewModel[] { _parameterFactory.CreateTextBackgroundColorAndOpacityRowParameter(textDrawing) },
                SheetDrawingParameterIcon.BackgroundColor, textDrawing, false);
        }
    }
}
