/*
 * Holds the magnet row of the drawing sheet. Its icon is computed from the drawing's MagnetType on
 * every read, and nothing is cached. Every SettingsChanged of the drawing re-raises Icon, so the
 * view re-reads it. The constructor subscribes to the drawing and Dispose unsubscribes.
 */
using System;
using System.Collections.Generic;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Magnet;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters
{
    /// <summary>
    /// The magnet row; its icon follows the drawing's current magnet type.
    /// </summary>
    public sealed class MagnetTypeSheetParameterViewModel : DrawingParametersSheetParameterViewModel
    {
        private readonly IMainThreadDrawing _drawing;

        public MagnetTypeSheetParameterViewModel(IMainThreadDrawing drawing, IMobileRelayCommandFactory mobileRelayCommandFactory,
                                                 Func<IEnumerable<IParameterViewModel>> createParameters, bool isGroupStarter)
            : base(mobileRelayCommandFactory, createParameters, SheetDrawingParameterIcon.MagnetDisabled, isGroupStarter)
        {
            _drawing = drawing;
            _drawing.SettingsChanged += OnSettingsChanged;
        }

        /// <summary>
        /// Weak maps to MagnetWeak and Strong to MagnetStrong. Every other value falls to
        /// MagnetDisabled.
        /// </summary>
        public override SheetDrawingParameterIcon Icon => _drawing.MagnetType switch
        {
            MagnetType.Weak => SheetDrawingParameterIcon.MagnetWeak,
            MagnetType.Strong => SheetDrawingParameterIcon.MagnetStrong,
            _ => SheetDrawingParameterIcon.MagnetDisabled
        };

        private void OnSettingsChanged(IMainThreadDrawing drawing)
        {
            // Raised on any settings change, even when the magnet type did not change.
            RaisePropertyChanged(nameof(Icon));
        }

        public override void Dispose()
        {
            _drawing.SettingsChanged -= OnSettingsChanged;
            base.Dispose();
        }
    }
}
