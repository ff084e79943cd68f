/*
 * Holds the current filter settings. Settings and sorting are applied through separate methods,
 * each raising its own nullable event.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Connection;
using Mobile.Domain.Copy.Roi;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Copy.StrategyProviders.Filter.Options;
using System;

namespace Mobile.Domain.Copy.StrategyProviders.Filter
{
    public interface IStrategyProvidersFilterSettingsStorage
    {
        event Action? SettingsChanged;
        event Action? SortingChanged;
        void ApplySettings(IStrategyProvidersFilterSettings settings);
        /// <summary>
        /// Takes a full settings object even though it applies only sorting.
        /// </summary>
        void ApplySorting(IStrategyProvidersFilterSettings settings);
        IStrategyProvidersFilterSettings CurrentSettings { get; }
    }
}
