/*
 * A row that shows a text drawing's size under the Integer icon. TextSize reads the drawing on
 * every access. Each SettingsChanged event announces a TextSize change, so a bound view re-reads
 * the size.
 */
using System;
using System.Collections.Generic;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Text;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters
{
    /// <summary>
    /// The text size row; it shows the text drawing's current size.
    /// </summary>
    public sealed class DrawingParametersSheetTextSizeParameterViewModel : DrawingParametersSheetParameterViewModel, IDrawingParametersSheetTextSizeParameterViewModel
    {
        private readonly IMainThreadText _textDrawing;

        public DrawingParametersSheetTextSizeParameterViewModel(IMainThreadText textDrawing, IMobileRelayCommandFactory mobileRelayCommandFactory,
                                                                Func<IEnumerable<IParameterViewModel>> createParameters, bool isGroupStarter)
            : base(mobileRelayCommandFactory, createParameters, SheetDrawingParameterIcon.Integer, isGroupStarter)
        {
            _textDrawing = textDrawing;
            // The drawing's event holds a reference to this row until Dispose unsubscribes.
            _textDrawing.SettingsChanged += OnSettingsChanged;
        }

        public int TextSize => _textDrawing.TextSize;

        private void OnSettingsChanged(IMainThreadDrawing drawing)
        {
            RaisePropertyChanged(nameof(TextSize));
        }

        public override void Dispose()
        {
            // Unsubscribing before the base row disposes its editors stops settings events from
            // reaching a disposed row.
            _textDrawing.SettingsChanged -= OnSettingsChanged;
            base.Dispose();
        }
    }
}
