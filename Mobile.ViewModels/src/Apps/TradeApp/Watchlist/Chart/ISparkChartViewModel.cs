/*
 * Spark chart contract: a read-only list of point values, a direction classifying the chart as
 * neutral, positive or negative, and a HasData flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist.Chart
{
    public enum SparkChartDirectionType
    {
        Neutral,
        Positive,
        Negative
    }

    public interface ISparkChartViewModel : INotifyPropertyChanged, IDisposable
    {
        IReadOnlyList<double> Points { get; }
        SparkChartDirectionType DirectionType { get; }

        bool HasData { get; }
    }
}
