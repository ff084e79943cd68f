/*
 * Mirrors a crosshair model's position as a date-time for UI binding. The value is null while the
 * crosshair is inactive and otherwise is the date-time of the model's bar index. It is recomputed
 * once in the constructor, so it is correct from the start, and again on every Updated event of
 * the model. Every entry point asserts the UI thread, so the model must raise Updated on that
 * thread.
 */
using System;
using Mobile.Domain.Chart.Crosshair;
using Mobile.ViewModels.Base;
using Core.Container.Attributes;
using Core.Tools.Threading.Asserts;

namespace Mobile.ViewModels.Chart.Crosshair.Tool
{
    [Export(InstanceKind.Singleton, typeof(IUIThreadCrosshairDateTimeViewModel))]
    public class UIThreadCrosshairDateTimeViewModel : ViewModel, IUIThreadCrosshairDateTimeViewModel
    {
        private readonly ICrosshairModel _crosshairModel;
        private readonly IDateTimeTransformationCalculator _dateTimeTransformationCalculator;
        private DateTime? _dateTime;

        public UIThreadCrosshairDateTimeViewModel(ICrosshairModel crosshairModel, IDateTimeTransformationCalculator dateTimeTransformationCalculator)
        {
            ThreadAssert.IsUI();
            
            _crosshairModel = crosshairModel;
            _dateTimeTransformationCalculator = dateTimeTransformationCalculator;
            _crosshairModel.Updated += UpdateDateTime;

            UpdateDateTime();
        }

        public DateTime? DateTime
        {
            get => _dateTime;
            private set => SetProperty(ref _dateTime, value);
        }

        private void UpdateDateTime()
        {
            ThreadAssert.IsUI();
            
            DateTime? dateTime;
            if (!_crosshairModel.IsActive)
            {
                dateTime = null;
            }
            else
            {
                dateTime = _dateTimeTransformationCalculator.GetDateTimeByIndex(_crosshairModel.XIndex);
            }

            DateTime = dateTime;
        }

        public void Dispose()
        {
            ThreadAssert.IsUI();
            
            // Dispose only unsubscribes, and DateTime keeps its last value.
            _crosshairModel.Updated -= UpdateDateTime;
        }
    }
}
