using System;
using System.Collections.Generic;
using System.Reflection;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Apps.TradeApp.Positions.Aggregated;
using Mobile.ViewModels.ValueSources.Threading;
using Xunit;

namespace Mobile.Tests.Apps
{
    /// <summary>
    /// The lists pass their items to these comparers with the arguments swapped (newest first);
    /// aggregated positions are grouped per symbol in ordinal name order.
    /// </summary>
    public class PositionAndOrderSortingTests
    {
        private static Comparison<T> Comparer<T>(Type owner, string name)
        {
            var method = owner.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static);
            Assert.NotNull(method);
            return (Comparison<T>)Delegate.CreateDelegate(typeof(Comparison<T>), method);
        }

        private static IThreadSafeValueSourceViewModel<DateTime?> Time(DateTime? time) =>
            Fake.Of<IThreadSafeValueSourceViewModel<DateTime?>>(("Value", time));

        [Fact]
        public void Positions_list_newest_first_and_those_without_time_on_top()
        {
            var compare = Comparer<IPositionViewModel>(typeof(PositionsTabViewModelBase), "CompareEntryTime");
            var older = Fake.Of<IPositionViewModel>(("EntryTime", Time(new DateTime(2024, 1, 1))));
            var newer = Fake.Of<IPositionViewModel>(("EntryTime", Time(new DateTime(2024, 2, 1))));
            var noTime = Fake.Of<IPositionViewModel>(("EntryTime", Time(null)));
            var list = new List<IPositionViewModel> { older, noTime, newer };

            list.Sort((first, second) => compare(second, first));

            Assert.Same(noTime, list[0]);
            Assert.Same(newer, list[1]);
            Assert.Same(older, list[2]);
        }

        [Fact]
        public void Orders_list_newest_first()
        {
            var compare = Comparer<IOrderViewModel>(typeof(OrdersTabViewModelBase), "CompareOpenTime");
            var older = Fake.Of<IOrderViewModel>(("OpenTime", Time(new DateTime(2024, 1, 1))));
            var newer = Fake.Of<IOrderViewModel>(("OpenTime", Time(new DateTime(2024, 3, 1))));
            var list = new List<IOrderViewModel> { older, newer };

            list.Sort((first, second) => compare(second, first));

            Assert.Same(newer, list[0]);
        }

        [Fact]
        public void Aggregated_positions_are_ordered_by_symbol_name_ordinally()
        {
            var compare = Comparer<IAggregatedPositionViewModel>(typeof(PositionsTabViewModelBase), "CompareAggregatedPositions");
            var gold = Fake.Of<IAggregatedPositionViewModel>(("SymbolName", "XAUUSD"));
            var euro = Fake.Of<IAggregatedPositionViewModel>(("SymbolName", "EURUSD"));
            var lower = Fake.Of<IAggregatedPositionViewModel>(("SymbolName", "eurgbp"));
            var list = new List<IAggregatedPositionViewModel> { lower, gold, euro };

            list.Sort(compare);

            Assert.Equal(new[] { "EURUSD", "XAUUSD", "eurgbp" }, list.ConvertAll(item => item.SymbolName));
        }
    }
}
