/*
 * Holds one on/off row of the drawing settings sheet. The row reads its flag through the getter
 * and writes it through the setter, so it stores no state of its own. ParameterChecked is
 * re-raised after its own tap and on every SettingsChanged of the drawing, so changes made
 * elsewhere also reach the view. The constructor subscribes to the drawing and Dispose
 * unsubscribes, so each instance must be disposed.
 */
using System;
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters
{
    /// <summary>
    /// An on/off row without editors: a tap flips the flag on the drawing.
    /// </summary>
    public sealed class DrawingParametersSheetToggleParameterViewModel : DrawingParametersSheetParameterViewModel, IDrawingParametersSheetToggleParameterViewModel
    {
        private readonly IMainThreadDrawing _drawing;
        private readonly Func<bool> _getValue;
        private readonly Action<bool> _setValue;

        public DrawingParametersSheetToggleParameterViewModel(IMainThreadDrawing drawing, Func<bool> getValue, Action<bool> setValue,
                                                              IMobileRelayCommandFactory mobileRelayCommandFactory, SheetDrawingParameterIcon icon)
            : base(mobileRelayCommandFactory, null, icon)
        {
            _drawing = drawing;
            _getValue = getValue;
            _setValue = setValue;
            _drawing.SettingsChanged += OnSettingsChanged;
        }

        public bool ParameterChecked => _getValue();

        protected override void OnTapped()
        {
            // The current value is read at tap time, so a flag changed elsewhere is still flipped
            // correctly: true becomes false and false becomes true.
            _setValue(!_getValue());
            // Raised after the write, so a bound view that reads ParameterChecked gets the new
            // value.
            RaisePropertyChanged(nameof(ParameterChecked));
            base.OnTapped();
        }

        private void OnSettingsChanged(IMainThreadDrawing drawing)
        {
            RaisePropertyChanged(nameof(ParameterChecked));
        }

        public override void Dispose()
        {
            // Releases the drawing's reference to this row; without this the drawing keeps it
            // alive and keeps calling it.
            _drawing.SettingsChanged -= OnSettingsChanged;
            base.Dispose();
        }
    }
}
