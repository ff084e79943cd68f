/*
 * Turns a TradingCentral target into an ordered array of level view models: resistances first,
 * then supports, each titled by its 1-based position in the target's own list. The target's
 * direction decides which side counts as take profit and which as stop loss. A target missing its
 * direction or its target price produces an empty array. A flag can reduce the output to only the
 * levels priced exactly at the target or pivot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Trading.Signals.Common;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral.Levels.Factories
{
    [Export(typeof(ITradingCentralLevelViewModelCollectionFactory))]
    public class TradingCentralLevelViewModelCollectionFactory : ITradingCentralLevelViewModelCollectionFactory
    {
        private readonly ITradingCentralLevelViewModelFactory _levelViewModelFactory;

        public TradingCentralLevelViewModelCollectionFactory(ITradingCentralLevelViewModelFactory levelViewModelFactory)
        {
            _levelViewModelFactory = levelViewModelFactory;
        }

        public ITradingCentralLevelViewModel[] Create(ITradingCentralTarget tradingCentralTarget, bool includeOnlyPivotAndTarget)
        {
            bool isRising;
            // Both IsRising and TargetPrice are required, and a missing one returns an empty
            // array. The target level wrapper later reads both with NotNull and is only built from
            // levels produced here.
            if (tradingCentralTarget.IsRising is { } isRisingVal)
            {
                isRising = isRisingVal;
            }
            else
            {
                return Array.Empty<ITradingCentralLevelViewModel>();
            }
            decimal targetPrice;
            if (tradingCentralTarget.TargetPrice is { } targetPriceVal)
            {
                targetPrice = targetPriceVal;
            }
            else
            {
                return Array.Empty<ITradingCentralLevelViewModel>();
            }

            var pivotPrice = tradingCentralTarget.Pivot;

            // When rising, resistances are take profit and supports are stop loss; when falling,
            // the two are swapped.
            var resistances = CreateLevels("Resistance {0}", tradingCentralTarget.ResistanceLevels, pivotPrice, targetPrice, isRising ? TradingCentralLevelType.TakeProfit : TradingCentralLevelType.StopLoss, includeOnlyPivotAndTarget);
            var supports = CreateLevels("Support {0}", tradingCentralTarget.SupportLevels, pivotPrice, targetPrice, isRising ? TradingCentralLevelType.StopLoss : TradingCentralLevelType.TakeProfit, includeOnlyPivotAndTarget);

            return resistances.Concat(supports).ToArray();
        }

        private IEnumerable<ITradingCentralLevelViewModel> CreateLevels(string titleFormat, IEnumerable<decimal> levels, decimal pivotPrice, decimal targetPrice, TradingCentralLevelType tradingCentralLevelType, bool includeOnlyPivotAndTarget)
        {
            // Indexes are paired before filtering, so titles keep their original positions. For
            // resistances [1.10, 1.20, 1.30] with target 1.20 and filtering on, the single output
            // is titled "Resistance 2".
            var collection = levels.Select((price, index) => (price, index));

            if (includeOnlyPivotAndTarget)
            {
                collection = collection.Where(tuple => tuple.price == targetPrice || tuple.price == pivotPrice);
            }

            return collection.Select(tuple => _levelViewModelFactory.Create(tuple.price, targetPrice, pivotPrice, tradingCentralLevelType, string.Format(titleFormat, tuple.index + 1)));
        }
    }
}
