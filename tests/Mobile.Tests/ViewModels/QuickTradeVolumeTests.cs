/*
 * Checks the quick-trade volume rules by building the real validator, preset factory, margin
 * service and persistence service, with fakes around them. Refused and Presets wrap the validator
 * and the preset factory, so each fact reads as inputs against expected outputs. MarginIsEnough
 * wires a fixed account with equity 1000 and a fixed expected margin for 100000 units into the
 * margin service, then blocks on its result. The persistence fact runs its calls in order against
 * one in-memory memento, so each step sees what the step before stored.
 */
using System;
using System.Linq;
using Core.Container;
using Core.Tools.Cancellation;
using Mobile.Domain.Account;
using Mobile.Domain.Promises;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Exchangers.Defer;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Trade;
using Mobile.Domain.Trade.Calculations;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Positions;
using Mobile.Tests.Apps;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.Controls.SizeControl.LotsControl;
using Mobile.ViewModels.Controls.SizeControl.PredefinedSizes;
using Mobile.ViewModels.Orders.Create.Persistence;
using Xunit;

namespace Mobile.Tests.ViewModels
{
    /// <summary>The volume a quick trade takes: typed values within min, max and step, the preset list, the remembered volume.</summary>
    public class QuickTradeVolumeTests
    {
        /// <summary>
        /// EURUSD with a lot size of 100000 and volume limits from 1000 to 10000000 in steps of
        /// 1000. The lots constraints stay null unless a test passes some, which is how the preset
        /// facts feed theirs in.
        /// </summary>
        private static ISymbol EurUsd(ISizeConstraints lots = null) => Fake.Of<ISymbol>(
            ("Name", "EURUSD"), ("LotSize", 100000m), ("LotsConstraints", lots),
            ("VolumeConstraints", new VolumeConstraints(1000m, 10000000m, 1000m, 100000m)));

        /// <summary>
        /// True when the validator reports any error for the value under the constraints. The view
        /// model it checks is a fake that carries only Value and Constraints.
        /// </summary>
        private static bool Refused(decimal? value, ISizeConstraints constraints) =>
            new SizeViewModelValidator(new SizeValidator())
                .GetErrors(Fake.Of<ISizeValuesViewModel>(("Value", value), ("Constraints", constraints))).Any();

        [Fact]
        public void A_typed_volume_must_lie_within_min_and_max_on_a_step()
        {
            // Lots from 0.01 to 50 in steps of 0.01. The two bounds themselves pass.
            var lots = new SizeConstraints(0.01m, 50m, 0.01m);

            Assert.False(Refused(0.01m, lots));
            Assert.False(Refused(50m, lots));
            // 0.005 lies under the minimum of 0.01.
            Assert.True(Refused(0.005m, lots));
            // 50.01 lies over the maximum of 50.
            Assert.True(Refused(50.01m, lots));
            // 1.015 lies between two steps: 1.015 / 0.01 = 101.5, which is not a whole number of
            // steps.
            Assert.True(Refused(1.015m, lots));
            // An empty value is refused as well.
            Assert.True(Refused(null, lots));
        }

        [Fact]
        public void Without_constraints_a_volume_only_has_to_be_positive()
        {
            Assert.False(Refused(0.3m, null));
            // Zero is refused even with no constraints, while 0.3 passes.
            Assert.True(Refused(0m, null));
        }

        /// <summary>
        /// Uses the real lots strategy and a validator factory that builds a
        /// PredefinedSizeValidator from whatever constraints it is handed. Only each preset's
        /// DisplayValue is compared.
        /// </summary>
        private static decimal[] Presets(ISizeConstraints lots) =>
            new PredefinedSizesFactory(new PredefinedLotsFactoryStrategy(),
                    Fake.Of<IFactory<ISizeConstraints, IPredefinedSizeValidator>>(("Create", (Func<object[], object>)(args => new PredefinedSizeValidator((ISizeConstraints)args[0])))))
                .Create(EurUsd(lots)).Select(item => item.DisplayValue).ToArray();

        [Fact]
        public void Presets_keep_the_allowed_standard_lots_and_end_with_the_maximum()
        {
            // With min 0.1, max 0.75 and step 0.1, the steps 0.1 to 0.7 are kept. Then 0.75, the
            // maximum, closes the list even though it is off the step.
            Assert.Equal(new[] { 0.1m, 0.2m, 0.3m, 0.4m, 0.5m, 0.6m, 0.7m, 0.75m }, Presets(new SizeConstraints(0.1m, 0.75m, 0.1m)));
        }

        [Fact]
        public void Without_an_allowed_standard_lot_the_only_preset_is_the_minimum()
        {
            // With min 0.015, max 0.018 and step 0.001, the minimum is the only preset offered.
            Assert.Equal(new[] { 0.015m }, Presets(new SizeConstraints(0.015m, 0.018m, 0.001m)));
        }

        /// <summary>
        /// Free margin is 1000 − marginUsed. The margin expected for 100000 units is buyMargin or
        /// sellMargin, and the monitor reports currentBuyMargin for the buy side and 0 for the sell
        /// side. The type picks how margins per symbol combine. The defer exchanger hands its first
        /// argument back, so no conversion changes the amounts, and Result blocks until the promise
        /// completes.
        /// </summary>
        private static bool MarginIsEnough(decimal marginUsed, decimal bid, decimal ask, TotalMarginCalculationType type, decimal currentBuyMargin, decimal buyMargin, decimal sellMargin) =>
            new MarginEnoughService(
                    Fake.Of<IAccountCalculatedInfoProvider>(("Equity", 1000m), ("MarginUsed", marginUsed), ("FreeMargin", 1000m - marginUsed)),
                    Fake.Of<IExpectedMarginRepository>(("GetExpectedMarginAsync", Promise.WithResult(GetExpectedMarginResult.CreateSuccess(new ExpectedMargin(Size.FromVolume(100000m), buyMargin, sellMargin))))),
                    Fake.Of<IMarginMonitor>(("GetMargin", (Func<object[], object>)(args => (TradeSide)args[1] == TradeSide.Buy ? currentBuyMargin : 0m))),
                    new MarginCalculationService(),
                    Fake.Of<IMarginCalculationStrategyProvider>(("Strategy", new MarginPerSymbolCalculationStrategyFactory().Create(type))))
                .IsEnoughAsync(Fake.Of<ISymbol>(("Name", "EURUSD"), ("Bid", (Quote?)new Quote(null, bid)), ("Ask", (Quote?)new Quote(null, ask))),
                    Size.FromVolume(100000m),
                    Fake.Of<IDeferExchanger>(("CanExchange", true), ("Exchange", (Func<object[], object>)(args => args[0]))),
                    PublicCancellationToken.None).Result;

        [Fact]
        public void A_trade_is_refused_when_its_spread_loss_or_its_own_side_margin_would_use_up_the_free_margin()
        {
            // Free margin 100; a 0.0002 spread on 100000 costs 20, which leaves 80 for a margin of 90.
            Assert.False(MarginIsEnough(900m, 1.1000m, 1.1002m, TotalMarginCalculationType.Sum, 0m, 90m, 90m));
            // Free margin 5, no spread; a buy adds 10 to the symbol's buy margin of 100, a sell needs 200.
            Assert.False(MarginIsEnough(995m, 1.1000m, 1.1000m, TotalMarginCalculationType.Max, 100m, 10m, 200m));
            // A free margin of 20 (1000 − 980) takes the same buy's added 10, so with the same
            // quotes and margins the trade passes.
            Assert.True(MarginIsEnough(980m, 1.1000m, 1.1000m, TotalMarginCalculationType.Max, 100m, 10m, 200m));
        }

        [Fact]
        public void The_quick_trade_volume_is_remembered_per_symbol_apart_from_other_order_forms()
        {
            // A fresh memento, so nothing is remembered at the start.
            var store = new NewOrdersVolumePersistenceService(new NewOrdersVolumePersistenceServiceMemento());
            var symbol = EurUsd();

            // With nothing remembered the call returns false, but the out value is still set, to
            // the symbol's minimum volume of 1000.
            Assert.False(store.TryGetDefaultValueFor(symbol, DefaultOrderSizeGroup.QuickTradePanel, out var minimum));
            Assert.Equal(1000m, minimum);

            store.SetDefaultValue(symbol, DefaultOrderSizeGroup.QuickTradePanel, 30000m);

            Assert.True(store.TryGetDefaultValueFor(symbol, DefaultOrderSizeGroup.QuickTradePanel, out var remembered));
            Assert.Equal(30000m, remembered);
            // The value remembered for the quick-trade panel does not answer for the create-order
            // form of the same symbol.
            Assert.False(store.TryGetDefaultValueFor(symbol, DefaultOrderSizeGroup.CreateOrder, out _));
            // The None group is rejected with an exception rather than stored.
            Assert.Throws<InvalidOperationException>(() => store.SetDefaultValue(symbol, DefaultOrderSizeGroup.None, 1000m));
        }
    }
}
