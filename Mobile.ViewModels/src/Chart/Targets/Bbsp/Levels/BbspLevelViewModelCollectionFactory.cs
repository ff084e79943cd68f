/*
 * Turns one BBSP target into the list of level view models for a chart panel. A missing target or
 * missing data gives an empty list, never null. The target price yields at most one level; the
 * pivot adds a second only when all levels are requested. Every view model comes from the injected
 * level factory.
 */
using Core.Container.Attributes;
using System.Collections.Generic;
using Mobile.Domain.Trading.Signals.Bbsp;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.Levels
{
    /// <summary>
    /// A long or short target shows its target price, a neutral one its price as the primary
    /// resistance; the pivot is shown only with all levels.
    /// </summary>
    [Export(typeof(IBbspLevelViewModelCollectionFactory))]
    public class BbspLevelViewModelCollectionFactory : IBbspLevelViewModelCollectionFactory
    {
        private readonly IBbspLevelViewModelFactory _levelViewModelFactory;

        public BbspLevelViewModelCollectionFactory(IBbspLevelViewModelFactory levelViewModelFactory)
        {
            _levelViewModelFactory = levelViewModelFactory;
        }

        public IReadOnlyCollection<IBbspLevelViewModel> Create(IBbspTarget targetData, bool showAllLevels, IPanelContext panelContext)
        {
            var levels = new List<IBbspLevelViewModel>();
            // Null-propagation covers both a null target and a target with no data; either one
            // returns the empty list.
            var data = targetData?.Data;
            if (data == null)
                return levels;

            if (data.Target is { } targetPrice)
            {
                // A known direction, rising or falling, makes a target level. Without a direction
                // the same price becomes the primary resistance.
                levels.Add(data.IsRising is { } isRising
                    ? _levelViewModelFactory.CreateTargetLevel(panelContext, isRising, targetPrice, targetData)
                    : _levelViewModelFactory.CreatePrimaryResistLevel(panelContext, targetData, targetPrice, "Resistance"));
            }

            // Both the flag and a pivot value are required, so at most two levels are returned,
            // target first and pivot second.
            if (showAllLevels && data.Pivot is { } pivotPrice)
            {
                levels.Add(_levelViewModelFactory.CreateLevel(panelContext, BbspLevelType.Pivot, pivotPrice, "Pivot"));
            }

            return levels;
        }
    }
}
