/*
 * Converts an action menu location into the method name used for analytics. Each of the three
 * handled locations has a fixed string.
 */
using System;
using Mobile.ViewModels.Apps.CopyApp.Copying;

// ReSharper disable once CheckNamespace

namespace Mobile.ViewModels.Services.Analytic.Extensions
{
    public static class ActionMenuLocationExtensions
    {
        public static string ToAnalyticMethod(this ActionMenuLocation actionMenuLocation)
        {
            switch (actionMenuLocation)
            {
                case ActionMenuLocation.CopyingTab:
                    return "copyingTab";
                case ActionMenuLocation.FollowerDetailsScreen:
                    return "investmentScreen";
                case ActionMenuLocation.StrategyProviderDetails:
                    return "strategyScreen";
                default:
                    // Every other value throws. A new ActionMenuLocation member therefore needs
                    // its own case here before it can be tracked.
                    throw new ArgumentOutOfRangeException(nameof(actionMenuLocation), actionMenuLocation, null);
            }
        }
    }
}
