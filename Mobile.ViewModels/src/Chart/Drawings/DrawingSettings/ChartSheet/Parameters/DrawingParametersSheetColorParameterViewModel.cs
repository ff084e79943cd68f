/*
 * A sheet row that shows a drawing colour. The row reads the colour fresh through the getter each
 * time Argb is read. It subscribes to the drawing's SettingsChanged in the constructor and
 * announces a change of Argb on every event, so a bound view re-reads the colour. Dispose removes
 * that handler before the base row disposes its editors.
 */
using System;
using System.Collections.Generic;
using Core.Tools.System;
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters
{
    /// <summary>
    /// A row showing a colour of the drawing; the colour is read through the getter and refreshed
    /// whenever the drawing's settings change.
    /// </summary>
    public sealed class DrawingParametersSheetColorParameterViewModel : DrawingParametersSheetParameterViewModel, IDrawingParametersSheetColorParameterViewModel
    {
        private readonly IMainThreadDrawing _drawing;
        private readonly Func<Argb> _getArgb;

        public DrawingParametersSheetColorParameterViewModel(Func<Argb> getArgb, IMobileRelayCommandFactory mobileRelayCommandFactory,
                                                             Func<IEnumerable<IParameterViewModel>> createParameters, SheetDrawingParameterIcon icon,
                                                             IMainThreadDrawing drawing, bool isGroupStarter)
            : base(mobileRelayCommandFactory, createParameters, icon, isGroupStarter)
        {
            _getArgb = getArgb;
            _drawing = drawing;
            // The drawing's event holds a reference to this row until Dispose unsubscribes.
            _drawing.SettingsChanged += OnSettingsChanged;
        }

        public Argb Argb => _getArgb();

        private void OnSettingsChanged(IMainThreadDrawing drawing)
        {
            // The event carries no detail of what changed, so Argb is announced for any settings
            // change, not only for colour changes.
            RaisePropertyChanged(nameof(Argb));
        }

        public override void Dispose()
        {
            _drawing.SettingsChanged -= OnSettingsChanged;
            base.Dispose();
        }
    }
}
