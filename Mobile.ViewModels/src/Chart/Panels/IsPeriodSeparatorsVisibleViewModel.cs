/*
 * Exposes a bindable flag that is true only when the period separators option is on and the
 * chart's current frame period is a StandardTimeFramePeriod or HeikinAshiTimeFramePeriod. The flag
 * is recomputed whenever either context raises its UI-thread notification. Dispose detaches the
 * two handlers that the constructor attaches.
 */
using Core.Container.Attributes;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels;

[Export(InstanceKind.Singleton, "Chart", typeof(IIsPeriodSeparatorsVisibleViewModel))]
public sealed class IsPeriodSeparatorsVisibleViewModel : ViewModel, IIsPeriodSeparatorsVisibleViewModel
{
    private readonly IChartContext _chartContext;

    private bool _value;

    public IsPeriodSeparatorsVisibleViewModel(IChartContext chartContext)
    {
        _chartContext = chartContext;
        _chartContext.ChartFramePeriodContext.UpdatedInUIThread += UpdateValue;
        _chartContext.ThreadSafeChartContext.ChartPeriodSeparatorsOptionContext.ChangedInUiThread += UpdateValue;
        // Computes the initial value right after subscribing, so bindings see a correct value
        // before either context raises an event.
        UpdateValue();
    }

    public bool Value
    {
        get => _value;

        set
        {
            // The setter notifies on every assignment, even when the value has not changed.
            _value = value;
            RaisePropertyChanged(nameof(Value));
        }
    }

    private void UpdateValue() =>
        Value = _chartContext.ThreadSafeChartContext.ChartPeriodSeparatorsOptionContext.UiThreadValue &&
            (_chartContext.ChartFramePeriodContext.ChartFramePeriod is StandardTimeFramePeriod or HeikinAshiTimeFramePeriod);

    public void Dispose()
    {
        _chartContext.ChartFramePeriodContext.UpdatedInUIThread -= UpdateValue;
        _chartContext.ThreadSafeChartContext.ChartPeriodSeparatorsOptionContext.ChangedInUiThread -= UpdateValue;
    }
}
