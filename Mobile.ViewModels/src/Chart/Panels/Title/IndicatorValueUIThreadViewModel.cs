/*
 * Shows the value of one indicator line at the bar in focus, formatted with the panel's scale
 * precision. The factory takes the precision source and the current-bar service from the panel
 * context and passes them to the view model. The view model raises PropertyChanged for
 * DisplayValue when the current bar moves, when one or all series values change, or when the line
 * is updated. The value is only read in the getter. Dispose removes all four subscriptions.
 */
using Core.Container.Attributes;
using Core.Tools.System;
using Mobile.AlgoModel;
using Mobile.Domain.DataSeries;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels.ScalePrecision;
using Mobile.ViewModels.Chart.Services;

namespace Mobile.ViewModels.Chart.Panels.Title
{
    [Export(InstanceKind.SingleInstance, typeof(IIndicatorValueUIThreadViewModelFactory))]
    public class IndicatorValueUIThreadViewModelFactory : IIndicatorValueUIThreadViewModelFactory
    {
        public IIndicatorValueUIThreadViewModel Create(IUIThreadLine line, IndicatorDataSeries dataSeries, IPanelContext panelContext)
        {
            var scalePrecisionValueSource = panelContext.ScalePrecisionValueSource;
            var currentBarUIThreadService = panelContext.ChartContext.CurrentBarUIThreadService;
            return new IndicatorValueUIThreadViewModel(line, dataSeries, scalePrecisionValueSource, currentBarUIThreadService);
        }
    }

    public class IndicatorValueUIThreadViewModel : ViewModel, IIndicatorValueUIThreadViewModel
    {
	    private readonly ICurrentBarUIThreadService _currentBarUIThreadService;
	    private readonly IndicatorDataSeries _dataSeries;
	    private readonly IUIThreadLine _line;
	    private readonly IScalePrecisionValueSource _scalePrecisionValueSource;

        public bool IsVisible => true;

        public IndicatorValueUIThreadViewModel(IUIThreadLine line, IndicatorDataSeries dataSeries, IScalePrecisionValueSource scalePrecisionValueSource, ICurrentBarUIThreadService currentBarUIThreadService)
        {
            _line = line;
            _dataSeries = dataSeries;
            _scalePrecisionValueSource = scalePrecisionValueSource;
            _currentBarUIThreadService = currentBarUIThreadService;
            // Every trigger leads to the same DisplayValue notification, because the getter
            // recomputes the value from the current state.
            _currentBarUIThreadService.Changed += RaiseDisplayValueChanged;
            _dataSeries.ValueChanged += OnValueChanged;
            _dataSeries.AllValuesChanged += OnAllValuesChanged;
            _line.Updated += OnLineUpdated;
        }

        public Argb Argb => _line.LineParameters.Argb;

        public string DisplayValue
        {
            get
            {
                var displayValue = GetValueToDisplay();
                // With a precision of 2 the format is "f2", so 1.23456 displays as 1.23.
                var format = "f" + _scalePrecisionValueSource.Value;
                return displayValue.ToString(format);
            }
        }

        private double GetValueToDisplay()
		{
            // A null index means no bar is selected, so the series' last value is shown; otherwise
            // the value at that bar index is read.
            var currentBarIndex = _currentBarUIThreadService.Index;
            return currentBarIndex != null
                ? _dataSeries[currentBarIndex.Value]
                : _dataSeries.LastValue;
        }

        private void OnAllValuesChanged(WritableDataSeries<double> dataSeries) => RaiseDisplayValueChanged();

        private void OnLineUpdated() => RaiseDisplayValueChanged();

        private void OnValueChanged(WritableDataSeries<double> dataSeries, int startIndex) => RaiseDisplayValueChanged();

        private void RaiseDisplayValueChanged() => RaisePropertyChanged(nameof(DisplayValue));

        public void Dispose()
        {
            _dataSeries.ValueChanged -= OnValueChanged;
            _dataSeries.AllValuesChanged -= OnAllValuesChanged;
            _currentBarUIThreadService.Changed -= RaiseDisplayValueChanged;
            _line.Updated -= OnLineUpdated;
        }
    }
}
