/*
 * Declares a strategy-provider ROI service interface that has no members.
 */
using System;

namespace Mobile.Domain.Copy.StrategyProviders.Roi
{
    public interface IStrategyProviderRoiService
    {
    }
}
