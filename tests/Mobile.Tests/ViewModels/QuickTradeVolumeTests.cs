using System;
using System.Linq;
using Core.Container;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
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
        private static ISymbol EurUsd(ISizeConstraints lots = null) => Fake.Of<ISymbol>(
            ("Name", "EURUSD"), ("LotSize", 100000m), ("LotsConstraints", lots),
            ("VolumeConstraints", new VolumeConstraints(1000m, 10000000m, 1000m, 100000m)));

        private static bool Refused(decimal? value, ISizeConstraints constraints) =>
            new SizeViewModelValidator(new SizeValidator())
                .GetErrors(Fake.Of<ISizeValuesViewModel>(("Value", value), ("Constraints", constraints))).Any();

        [Fact]
        public void A_typed_volume_must_lie_within_min_and_max_on_a_step()
        {
            var lots = new SizeConstraints(0.01m, 50m, 0.01m);

            Assert.False(Refused(0.01m, lots));
            Assert.False(Refused(50m, lots));
            Assert.True(Refused(0.005m, lots));
            Assert.True(Refused(50.01m, lots));
            Assert.True(Refused(1.015m, lots));
            Assert.True(Refused(null, lots));
        }

        [Fact]
        public void Without_constraints_a_volume_only_has_to_be_positive()
        {
            Assert.False(Refused(0.3m, null));
            Assert.True(Refused(0m, null));
        }

        private static decimal[] Presets(ISizeConstraints lots) =>
            new PredefinedSizesFactory(new PredefinedLotsFactoryStrategy(),
                    Fake.Of<IFactory<ISizeConstraints, IPredefinedSizeValidator>>(("Create", (Func<object[], object>)(args => new PredefinedSizeValidator((ISizeConstraints)args[0])))))
                .Create(EurUsd(lots)).Select(item => item.DisplayValue).ToArray();

        [Fact]
        public void Presets_keep_the_allowed_standard_lots_and_end_with_the_maximum()
        {
            Assert.Equal(new[] { 0.1m, 0.2m, 0.3m, 0.4m, 0.5m, 0.6m, 0.7m, 0.75m }, Presets(new SizeConstraints(0.1m, 0.75m, 0.1m)));
        }

        [Fact]
        public void Without_an_allowed_standard_lot_the_only_preset_is_the_minimum()
        {
            Assert.Equal(new[] { 0.015m }, Presets(new SizeConstraints(0.015m, 0.018m, 0.001m)));
        }

        [Fact]
        public void The_quick_trade_volume_is_remembered_per_symbol_apart_from_other_order_forms()
        {
            var store = new NewOrdersVolumePersistenceService(new NewOrdersVolumePersistenceServiceMemento());
            var symbol = EurUsd();

            Assert.False(store.TryGetDefaultValueFor(symbol, DefaultOrderSizeGroup.QuickTradePanel, out var minimum));
            Assert.Equal(1000m, minimum);

            store.SetDefaultValue(symbol, DefaultOrderSizeGroup.QuickTradePanel, 30000m);

            Assert.True(store.TryGetDefaultValueFor(symbol, DefaultOrderSizeGroup.QuickTradePanel, out var remembered));
            Assert.Equal(30000m, remembered);
            Assert.False(store.TryGetDefaultValueFor(symbol, DefaultOrderSizeGroup.CreateOrder, out _));
            Assert.Throws<InvalidOperationException>(() => store.SetDefaultValue(symbol, DefaultOrderSizeGroup.None, 1000m));
        }
    }
}
