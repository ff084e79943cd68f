/*
 * Lets the user edit one drawing level: its visibility, percentage, line dash, line width and
 * color. Each property is backed by a thread-safe field that starts from the level's current value
 * and writes changes back through a setter. When the level reports an update, the handler copies
 * all five values back into the fields, so edits from either side stay in step. Dispose removes
 * the handler and disposes the fields and the toggle command.
 */
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Tools.System;
using Mobile.Domain.Drawings.Levels;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels
{
    [Export(InstanceKind.SingleInstancePerDependency, typeof(IExtendedDrawingLevelViewModel))]
    public class ExtendedDrawingLevelViewModel : ViewModel, IExtendedDrawingLevelViewModel
    {
        private readonly IMobileThreadSafeField<Argb> _color;
        private readonly IDrawingLevel _drawingLevel;
        private readonly IMobileThreadSafeField<bool> _isDisplayed;
        private readonly IMobileThreadSafeField<int> _lineDash;
        private readonly IMobileThreadSafeField<int> _lineWidth;
        private readonly IMobileThreadSafeField<double> _percentage;

        public ExtendedDrawingLevelViewModel(IDrawingLevel drawingLevel, IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            _drawingLevel = drawingLevel;

            // Each field is seeded from the level and given a lambda that writes new values back
            // to the level, so setting a property here changes the drawing level.
            _isDisplayed = MobileThreadSafeFields.CreateMutable(this, drawingLevel.IsDisplayed, value => drawingLevel.IsDisplayed = value);
            _percentage = MobileThreadSafeFields.CreateMutable(this, drawingLevel.Percentage, value => drawingLevel.Percentage = value);
            _lineDash = MobileThreadSafeFields.CreateMutable(this, drawingLevel.LineDash, value => drawingLevel.LineDash = value);
            _lineWidth = MobileThreadSafeFields.CreateMutable(this, drawingLevel.LineWidth, value => drawingLevel.LineWidth = value);
            _color = MobileThreadSafeFields.CreateMutable(this, drawingLevel.Argb, value => drawingLevel.Argb = value);
            // The toggle goes through the IsDisplayed property, so it reaches the level by the
            // same write-back path as a direct edit.
            ToggleIsDisplayed = mobileRelayCommandFactory.Create(() => IsDisplayed = !IsDisplayed);

            // The subscription keeps this view model tied to the level until Dispose removes it.
            _drawingLevel.LevelUpdated += OnLevelUpdated;
        }

        public bool IsDisplayed
        {
            get => _isDisplayed.Get();
            set => _isDisplayed.Set(value);
        }

        public IMobileCommand ToggleIsDisplayed { get; }

        public double Percentage
        {
            get => _percentage.Get();
            // Negative values are stored as zero, so -5 becomes 0; there is no upper limit.
            set => _percentage.Set(value < 0 ? 0 : value);
        }

        public int LineDash
        {
            get => _lineDash.Get();
            set => _lineDash.Set(value);
        }

        /// <summary>
        /// Dash values run from 0 to 5 in steps of 1, giving six choices; these limits are only
        /// exposed here and are not enforced by the LineDash setter.
        /// </summary>
        public int MinLineDash => 0;
        public int MaxLineDash => 5;
        public int LineDashStepSize => 1;

        public int LineWidth
        {
            get => _lineWidth.Get();
            set => _lineWidth.Set(value);
        }

        /// <summary>
        /// Width values run from 1 to 5 in steps of 1; as with dash, the setter does not check
        /// them.
        /// </summary>
        public int MinLineWidth => 1;
        public int MaxLineWidth => 5;
        public int LineWidthStepSize => 1;

        public Argb Argb
        {
            get => _color.Get();
            set => _color.Set(value);
        }

        /// <summary>
        /// Each value goes through its property setter, so an incoming negative percentage is still
        /// stored as zero.
        /// </summary>
        private void OnLevelUpdated(IDrawingLevel updatedLevel)
        {
            IsDisplayed = updatedLevel.IsDisplayed;
            Percentage = updatedLevel.Percentage;
            LineDash = updatedLevel.LineDash;
            LineWidth = updatedLevel.LineWidth;
            Argb = updatedLevel.Argb;
        }

        /// <summary>
        /// The handler is removed first, so no level update can arrive while the fields are being
        /// disposed.
        /// </summary>
        public void Dispose()
        {
            _drawingLevel.LevelUpdated -= OnLevelUpdated;
            _isDisplayed.Dispose();
            _percentage.Dispose();
            _lineDash.Dispose();
            _lineWidth.Dispose();
            _color.Dispose();
            ToggleIsDisplayed.Dispose();
        }
    }
}
