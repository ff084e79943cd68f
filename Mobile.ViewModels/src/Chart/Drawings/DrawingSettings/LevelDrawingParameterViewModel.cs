/*
 * Exposes one drawing level's visibility and percentage as bindable properties kept in sync in
 * both directions. Setting a property stores the value in a thread-safe field whose callback
 * writes it to the level. The level's LevelUpdated event copies the level's values back through
 * the same properties. A relay command flips visibility, and Dispose unsubscribes from the level
 * before disposing the fields and the command.
 */
using Core.Binding.Core;
using Mobile.Domain.Drawings.Levels;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
    public class LevelDrawingParameterViewModel : ViewModel, IParameterViewModel
    {
        public LevelDrawingParameterViewModel(IDrawingLevel drawingLevel)
        {
            _drawingLevel = drawingLevel;

            // Each field starts from the level's current value, and its callback assigns to the
            // level itself, so the view model holds no separate copy that could drift.
            _isDisplayed = MobileThreadSafeFields.CreateMutable(this, drawingLevel.IsDisplayed, i => drawingLevel.IsDisplayed = i);
            _percentage = MobileThreadSafeFields.CreateMutable(this, drawingLevel.Percentage, p => drawingLevel.Percentage = p);

            ToggleIsDisplayedCommand = new MobileRelayCommand(() => IsDisplayed = !IsDisplayed);

            _drawingLevel.LevelUpdated += OnLevelUpdated;
        }

        public IMobileCommand ToggleIsDisplayedCommand { get; }

        public bool IsDisplayed
        {
            get { return _isDisplayed.Get(); }
            set { _isDisplayed.Set(value); }
        }

        public double Percentage
        {
            get { return _percentage.Get(); }
            // Negative input is clamped before storing: -5 becomes 0, while 12.5 is kept as 12.5.
            set { _percentage.Set(CutOff(value)); }
        }

        /// <summary>
        /// The update's values go through the public setters, so an incoming percentage gets the
        /// same clamping as user input.
        /// </summary>
        private void OnLevelUpdated(IDrawingLevel updatedLevel)
        {
            IsDisplayed = updatedLevel.IsDisplayed;
            Percentage = updatedLevel.Percentage;
        }

        private static double CutOff(double value)
        {
            if (value < 0)
            {
                return 0;
            }
            return value;
        }

        public void Dispose()
        {
            // Unsubscribing first means a later LevelUpdated cannot reach fields that are about to
            // be disposed.
            _drawingLevel.LevelUpdated -= OnLevelUpdated;
            _percentage.Dispose();
            _isDisplayed.Dispose();
            ToggleIsDisplayedCommand.Dispose();
        }

        private readonly IDrawingLevel _drawingLevel;
        private readonly IMobileThreadSafeField<bool> _isDisplayed;
        private readonly IMobileThreadSafeField<double> _percentage;
    }
}
