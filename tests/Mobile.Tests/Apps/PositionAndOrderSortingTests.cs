/*
 * Builds the real positions and orders tabs on fake repositories to check their sort order. Fake
 * row factories give each row the time or symbol that belongs to its model. The static constructor
 * installs a root resolver once for the class, so the tabs get a fake UI dispatcher and a
 * single-thread command dispatcher factory. Because that resolver is global, the class joins the
 * "Root resolver" xUnit collection, whose classes never run in parallel.
 */
using System;
using System.Linq;
using Core.Container;
using Core.Tools.Application;
using Core.Tools.Threading;
using Mobile.Domain.Application;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.Domain.Trade;
using Mobile.Domain.Trading.Orders;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.Trading.Positions.Aggregation;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Apps.TradeApp.Positions.Aggregated;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.ValueSources.Threading;
using Xunit;

namespace Mobile.Tests.Apps
{
    /// <summary>
    /// The main positions and orders tabs list their repository's items newest first; aggregated
    /// positions come per symbol in ordinal name order.
    /// </summary>
    [Collection("Root resolver")]
    public class PositionAndOrderSortingTests
    {
        /// <summary>
        /// Runs once, before the class is first used, so every test sees the same resolver.
        /// </summary>
        static PositionAndOrderSortingTests()
        {
            // The tabs hand their lists to the UI thread, and make their commands, through the root resolver
            // (the started app's, when the start tests ran first, for everything else).
            var previous = RootResolver.InitializedTask.IsCompleted ? RootResolver.Instance : null;
            // Clears the current resolver before a new one is installed.
            RootResolver.CleanUp();
            RootResolver.Initialize(new Root(previous));
        }

        private sealed class Root : IComponentContextResolver
        {
            private readonly IComponentContextResolver _previous;

            public Root(IComponentContextResolver previous) => _previous = previous;

            /// <summary>
            /// A UI-thread dispatcher request gets a new fake each time. A command dispatcher
            /// factory request gets a single-thread one. Any other type goes to the previous
            /// resolver when there is one.
            /// </summary>
            public T Resolve<T>() => typeof(T) == typeof(IUIThreadDispatcher) ? (T)Fake.Of<IUIThreadDispatcher>()
                : typeof(T) == typeof(IMobileCommandDispatcherFactory) || _previous == null ? (T)(object)new SingleThreadMobileCommandDispatcherFactory()
                : _previous.Resolve<T>();
        }

        private static IThreadSafeValueSourceViewModel<DateTime?> Time(DateTime? time) =>
            Fake.Of<IThreadSafeValueSourceViewModel<DateTime?>>(("Value", time));

        /// <summary>
        /// A factory whose Create passes its first argument to the given function.
        /// </summary>
        private static IFactory<TModel, TViewModel> Rows<TModel, TViewModel>(Func<TModel, TViewModel> row) =>
            Fake.Of<IFactory<TModel, TViewModel>>(("Create", (Func<object[], object>)(args => row((TModel)args[0]))));

        /// <summary>
        /// Real filtering factories, shared by both tabs, since the filtering is part of what is
        /// tested.
        /// </summary>
        private static readonly IFilteredRepositoryItemsCollectionFactory Filtered =
            new FilteredRepositoryItemsCollectionFactory(new RepositoryItemsCollectionFactory());

        /// <summary>
        /// There is one fake position per entry time and one aggregated position per symbol. Each
        /// row finds its model's index in the array the model came from and takes the time or
        /// symbol at that index.
        /// </summary>
        private static MainPositionsTabViewModel PositionsTab(DateTime?[] entryTimes, string[] symbols)
        {
            var positions = entryTimes.Select(_ => Fake.Of<IPosition>()).ToArray();
            var aggregated = symbols.Select(_ => Fake.Of<IAggregatedPosition>()).ToArray();
            return new MainPositionsTabViewModel(
                Fake.Of<IPositionRepository>(("Positions", new RepositoryItemsCollection<IPosition>(positions))),
                Fake.Of<IAggregatedPositionRepository>(("Positions", new RepositoryItemsCollection<IAggregatedPosition>(aggregated))),
                Rows<IPosition, IPositionViewModel>(position => Fake.Of<IPositionViewModel>(
                    ("Position", position), ("EntryTime", Time(entryTimes[Array.IndexOf(positions, position)])))),
                Rows<IAggregatedPosition, IAggregatedPositionViewModel>(position => Fake.Of<IAggregatedPositionViewModel>(
                    ("AggregatedPosition", position), ("SymbolName", symbols[Array.IndexOf(aggregated, position)]))),
                Fake.Of<IFactory<Mobile.Domain.Repositories.ILoadingStatusProvider, Mobile.ViewModels.Controls.Progress.ILoadingStatusViewModel>>(),
                new ViewModelCollectionFactory(), Filtered, Fake.Of<Mobile.ViewModels.Persistence.IMobileAggregatedPositionModeService>(),
                Fake.Of<IFactory<IMainPositionsTabViewModelToolbarItemsProvider>>(), Fake.Of<ICreateOrderActionButtonCommandFactory>(),
                new ExpandableCollectionAdapterFactory(),
                Fake.Of<IFactory<IRepositoryItemsFilter<IPosition>, Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions.INavigateToExtendedCloseFilteredPositionsCommand>>());
        }

        [Fact]
        public void Positions_list_newest_first_and_those_without_time_on_top()
        {
            // The null time lands on top, then the later date before the earlier one.
            var tab = PositionsTab(new DateTime?[] { new DateTime(2024, 1, 1), null, new DateTime(2024, 2, 1) }, new string[0]);

            Assert.Equal(new DateTime?[] { null, new DateTime(2024, 2, 1), new DateTime(2024, 1, 1) },
                tab.Positions.Select(position => position.EntryTime.Value));
        }

        [Fact]
        public void Aggregated_positions_are_ordered_by_symbol_name_ordinally()
        {
            var tab = PositionsTab(new DateTime?[0], new[] { "eurgbp", "XAUUSD", "EURUSD" });

            // Ordinal order compares character codes, so uppercase comes before lowercase and
            // "eurgbp" goes last. A case-insensitive order would put it first.
            Assert.Equal(new[] { "EURUSD", "XAUUSD", "eurgbp" },
                tab.AggregatedPositions.Cast<IAggregatedPositionViewModel>().Select(position => position.SymbolName));
        }

        [Fact]
        public void Orders_list_newest_first_without_stop_outs()
        {
            IOrder Order(long id, OrderType type) => Fake.Of<IOrder>(("Id", id), ("OrderType", type));
            // Ids 1, 3 and 2; id 2 is the stop-out.
            var orders = new[] { Order(1, OrderType.Limit), Order(3, OrderType.Stop), Order(2, OrderType.StopOut) };
            var tab = new MainOrdersTabViewModel(
                Fake.Of<IPendingOrderRepository>(("Items", new RepositoryItemsCollection<IOrder>(orders))),
                Fake.Of<Mobile.ViewModels.Services.Dialogs.IDialogService>(), Fake.Of<ICancelPendingOrdersService>(),
                Fake.Of<IFactory<Mobile.Domain.Repositories.ILoadingStatusProvider, Mobile.ViewModels.Controls.Progress.ILoadingStatusViewModel>>(),
                Rows<IOrder, IOrderViewModel>(order => Fake.Of<IOrderViewModel>(
                    ("OrderId", order.Id), ("OpenTime", Time(new DateTime(2024, (int)order.Id, 1))))),
                new ViewModelCollectionFactory(), Filtered, Fake.Of<ICreateOrderActionButtonCommandFactory>(),
                Fake.Of<IFactory<IMainOrdersTabViewModelToolbarItemsProvider>>());

            // The stop-out is dropped and the rest run newest first: 3, then 1.
            Assert.Equal(new long[] { 3, 1 }, tab.Items.Select(order => order.OrderId));
        }
    }
}
