/*
 * Watches the top and low indicator lines of one Ichimoku cloud half. It raises AllValueChanged
 * when either series changes as a whole or in one value, but only once both series hold data.
 * Subscriptions made in the constructor are removed in Dispose.
 */
using System;
using Core.Tools.Extensions;
using Mobile.Domain.DataSeries;

namespace Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku
{
  public class IchimokuCloudsHalfViewModel : IIchimokuCloudsHalfViewModel
  {
    public IchimokuCloudsHalfViewModel(IIndicatorLineViewModel topLine, IIndicatorLineViewModel lowLine)
    {
      TopLine = topLine;
      LowLine = lowLine;

      TopLine.DataSeries.AllValuesChanged += OnAllValuesChanged;
      TopLine.DataSeries.ValueChanged += OnValueChanged;
      LowLine.DataSeries.AllValuesChanged += OnAllValuesChanged;
      LowLine.DataSeries.ValueChanged += OnValueChanged;
    }

    public IIndicatorLineViewModel TopLine { get; }

    public IIndicatorLineViewModel LowLine { get; }

    public event EventHandler AllValueChanged;

    private void OnAllValuesChanged(WritableDataSeries<double> obj)
    {
      RaiseAllValueChangedIfNeeded();
    }

    /// <summary>
    /// The changed series and index are ignored, so any single-value change triggers the same full
    /// refresh as a whole-series change.
    /// </summary>
    private void OnValueChanged(WritableDataSeries<double> arg1, int arg2)
    {
      RaiseAllValueChangedIfNeeded();
    }

    private void RaiseAllValueChangedIfNeeded()
    {
      // Empty series suppress the event, for example before the low line has received its first
      // value.
      if (TopLine.DataSeries.Count > 0 && LowLine.DataSeries.Count > 0)
        AllValueChanged.Raise(null);
    }

    public void Dispose()
    {
      TopLine.DataSeries.AllValuesChanged -= OnAllValuesChanged;
      TopLine.DataSeries.ValueChanged -= OnValueChanged;
      LowLine.DataSeries.AllValuesChanged -= OnAllValuesChanged;
      LowLine.DataSeries.ValueChanged -= OnValueChanged;
    }
  }
}
