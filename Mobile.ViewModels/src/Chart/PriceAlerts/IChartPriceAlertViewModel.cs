/*
 * One price alert on the chart: whether it is expanded, its price, condition type, quote type and
 * panel context. It builds on the scrollable-price and bounds contracts, with change notification
 * and disposal.
 */
using System;
using System.ComponentModel;
using Mobile.Domain.CId.EmailAlerts.PriceAlerts;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.PriceAlerts
{
    public interface IChartPriceAlertViewModel : IChartPriceScrollableViewModel, IBoundsViewModel, INotifyPropertyChanged,
        IDisposable
    {
        bool IsExpanded { get; }
        double Price { get; }
        ConditionType ConditionType { get; }
        QuoteType QuoteType { get; }
        IPanelContext PanelContext { get; }
    }
}
