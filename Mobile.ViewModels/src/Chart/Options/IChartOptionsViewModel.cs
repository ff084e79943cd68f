/*
 * Declares read-only ask, bid and grid visibility flags, with disposal.
 */
using System;

namespace Mobile.ViewModels.Chart.Options
{
    public interface IChartOptionsViewModel : IDisposable
    {
        bool ShowAsk { get; }
        bool ShowBid { get; }
        bool ShowGrid { get; }
    }
}
