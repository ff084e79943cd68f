/*
 * View model for a color-picker area and color scale that mirrors an IColorArea model in two
 * directions. When the user moves a position, it is pushed into the model, which computes the main
 * and current colors. When a color is set from outside through ResetCurrentColor, it goes into the
 * model and the resulting positions are read back. One Flag guards both directions, so writing
 * positions while applying a color does not feed back into SetPosition, and the reverse. MainArgb
 * and CurrentArgb are calculated fields, refreshed explicitly after each model update.
 */
using System;
using System.Collections.Generic;
using Core.Tools;
using Core.Tools.Chart;
using Core.Tools.System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Models;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Range;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Scale;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Settings.Alerts;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.ColorArea
{
    public class ColorAreaViewModel : ViewModel, IColorAreaViewModel, IDisposable
    {
        private readonly IColorArea _colorArea;
        private readonly IMobileThreadSafeField<Point> _colorAreaPosition;
        private readonly IMobileThreadSafeField<double> _colorScalePosition;
        private readonly ICalculatedField<Argb> _currentColor;
        private readonly ICalculatedField<Argb> _mainColor;
        /// <summary>
        /// Set while either update direction runs. Both paths check it, so the position callbacks
        /// cannot re-enter.
        /// </summary>
        private readonly Flag _updatingColorFlag = new Flag();

        public ColorAreaViewModel(IColorArea colorArea)
        {
            _colorArea = colorArea;
            _mainColor = CalculatedFields.CreateCalculatedField(this, nameof(MainArgb), () => _colorArea.MainArgb);
            _currentColor = CalculatedFields.CreateCalculatedField(this, nameof(CurrentArgb), () => _colorArea.CurrentArgb);
            // Read once at construction. The scale ranges are not re-read later.
            ColorScale = _colorArea.ColorScale.ColorRanges;
            _colorAreaPosition = MobileThreadSafeFields.CreateMutable(this, _colorArea.ColorAreaPosition, OnColoAreaPositionChanged);
            _colorScalePosition = MobileThreadSafeFields.CreateMutable(this, _colorArea.ColorScalePosition, OnColorScalePositionChanged);
        }

        public Argb CurrentArgb => _currentColor.Value;

        public Argb MainArgb => _mainColor.Value;

        public IReadOnlyList<ColorRange> ColorScale { get; }

        public Point ColorAreaPosition
        {
            get => _colorAreaPosition.Get();
            set => _colorAreaPosition.Set(value);
        }

        public double ColorScalePosition
        {
            get => _colorScalePosition.Get();
            set => _colorScalePosition.Set(value);
        }

        public void ResetCurrentColor(in Argb currentArgb)
        {
            // Returns early if reached during a position update, for example from a handler
            // reacting to a color refresh.
            if (_updatingColorFlag.IsSet)
            {
                return;
            }

            using (_updatingColorFlag.Set())
            {
                _colorArea.SetColor(currentArgb);
                // These sets fire the position callbacks, which return at once because the flag is
                // set.
                ColorAreaPosition = _colorArea.ColorAreaPosition;
                ColorScalePosition = _colorArea.ColorScalePosition;
                _mainColor.Refresh();
                _currentColor.Refresh();
            }
        }

        private void OnColorScalePositionChanged()
        {
            UpdateColorsFromPosition();
        }

        private void OnColoAreaPositionChanged()
        {
            UpdateColorsFromPosition();
        }
        
        private void UpdateColorsFromPosition()
        {
            // Skipped while ResetCurrentColor writes positions, so the color given to SetColor is
            // not recomputed from those positions.
            if (_updatingColorFlag.IsSet)
            {
                return;
            }

            using (_updatingColorFlag.Set())
            {
                // Passes both positions, since each callback changes only one of them.
                _colorArea.SetPosition(ColorScalePosition, ColorAreaPosition);
                _currentColor.Refresh();
                _mainColor.Refresh();
            }
        }

        public void Dispose()
        {
            _colorAreaPosition.Dispose();
            _colorScalePosition.Dispose();
        }
    }
}
