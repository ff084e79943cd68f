/*
 * Converts account environments to the analytic labels "demo" and "live", either from a nullable
 * enum or from an is-live flag.
 */
using System;
using Mobile.Domain.Account;

namespace Mobile.Infrastructure.Analytic.Events.Handlers.Extensions
{
    public static class EnvironmentTypeAnalyticExtensions
    {
        public static string ToAnalyticString(this EnvironmentType? environmentType)
        {
            // A missing environment yields null rather than a label; a defined value other than
            // Demo and Live throws.
            if (!environmentType.HasValue)
            {
                return null;
            }

            switch (environmentType.Value)
            {
                case EnvironmentType.Demo:
                    return "demo";
                case EnvironmentType.Live:
                    return "live";
                default:
                    throw new ArgumentOutOfRangeException(nameof(environmentType), environmentType, null);
            }
        }

        public static string IsLiveToAnalyticString(this bool isLive)
        {
            return isLive ? "live" : "demo";
        }
    }
}
