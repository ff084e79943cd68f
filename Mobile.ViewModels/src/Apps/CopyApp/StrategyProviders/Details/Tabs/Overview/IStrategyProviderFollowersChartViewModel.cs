/*
 * Three-month followers chart: for each of months one to three it exposes an integer percent and a
 * non-null formatted label, so it always carries exactly three months.
 */
using System;
using JetBrains.Annotations;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    public interface IStrategyProviderFollowersChartViewModel : IViewModel, IDisposable
    {
        int Month1Percent { get; }
        [NotNull] string Month1FormattedLabel { get; }

        int Month2Percent { get; }
        [NotNull] string Month2FormattedLabel { get; }

        int Month3Percent { get; }
        [NotNull] string Month3FormattedLabel { get; }
    }
}
