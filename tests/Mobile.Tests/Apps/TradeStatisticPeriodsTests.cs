/*
 * Tests the Period dialog of a strategy provider's statistics card by building
 * StrategyProviderTradeStatisticCardViewModel over fakes. Each fake is set up with member names
 * paired with values or with delegates that take the call's arguments. The command factory's fake
 * keeps the body passed to CreateSingularCommand, so a test can run the period change by calling
 * it directly. The first test reads the labels handed to the dialog. The second test holds each
 * statistic load open and completes the loads out of order, to see which result reaches the card.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Copy.Roi;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Statistic;
using Mobile.Domain.Time;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;
using Mobile.ViewModels.Apps.CopyApp.TradeStatistics;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Services.Dialogs;
using Xunit;

namespace Mobile.Tests.Apps
{
    /// <summary>
    /// The periods that a provider's statistics card offers in its Period dialog.
    /// </summary>
    public class TradeStatisticPeriodsTests
    {
        [Fact]
        public async Task The_period_dialog_lists_each_period_once()
        {
            // Set by the fake command factory to the first argument of CreateSingularCommand, the
            // body the card runs to change the period; the test awaits it directly.
            Func<Task> changePeriod = null;
            var commands = Fake.Of<IAsyncMobileRelayCommandFactory>(
                ("CreateSingularCommand", (Func<object[], object>)(args => { changePeriod = (Func<Task>)args[0]; return null; })));
            string[] listed = null;
            var dialogs = Fake.Of<IDialogService>(("ShowSingleChoiceItemsDialogAsync", (Func<object[], object>)(args =>
            {
                // Argument 1 is the array of choices and argument 3 the function that labels a
                // period, so a period offered twice shows up as a repeated label.
                listed = Array.ConvertAll((TradeStatisticPeriod[])args[1], ((Func<TradeStatisticPeriod, string>)args[3]).Invoke);
                // A failed result leaves the period as it was, so nothing is loaded after the
                // dialog.
                return Task.FromResult(DialogResult.Fail<TradeStatisticPeriod>());
            })));
            var context = Fake.Of<IStrategyProviderContext>(("StrategyProvider", Fake.Of<IStrategyProvider>()));

            new StrategyProviderTradeStatisticCardViewModel(context, Fake.Of<IStrategyProviderStatisticRepository>(), Fake.Of<ICopyTradeStatisticViewModelFactory>(),
                Fake.Of<ITimeService>(), dialogs, commands, new PrivateCancellationTokenFactory());
            await changePeriod();

            // Exactly four distinct labels in this order; a duplicate period would lengthen the
            // array and fail the check.
            Assert.Equal(new[] { "All time", "3 months", "1 month", "1 year" }, listed);
        }

        [Fact]
        public Task A_statistic_loaded_for_the_old_period_does_not_replace_the_new_periods() => Task.Run(async () =>
        {
            Func<Task> changePeriod = null;
            var commands = Fake.Of<IAsyncMobileRelayCommandFactory>(
                ("CreateSingularCommand", (Func<object[], object>)(args => { changePeriod = (Func<Task>)args[0]; return null; })));
            // The dialog always answers with TradeMonth, so running the captured body switches the
            // card to the month period.
            var dialogs = Fake.Of<IDialogService>(("ShowSingleChoiceItemsDialogAsync", (Func<object[], object>)(args =>
                Task.FromResult(DialogResult.Success(TradeStatisticPeriod.TradeMonth)))));
            // Each repository request gets its own pending task, queued in call order, so the test
            // decides when and in what order each load finishes.
            var loads = new Queue<TaskCompletionSource<IAggregatedSymbolDayStatistic>>();
            var repository = Fake.Of<IStrategyProviderStatisticRepository>(("GetStatisticAsync", (Func<object[], object>)(args =>
            {
                var load = new TaskCompletionSource<IAggregatedSymbolDayStatistic>();
                loads.Enqueue(load);
                return load.Task;
            })));
            // Each statistic the card receives, paired with the period the card held at that
            // moment.
            var shown = new List<(object Period, object Statistic)>();
            object period = null;
            var card = Fake.Of<ICopyTradeStatisticViewModel>(
                ("set_TradeStatisticPeriod", (Func<object[], object>)(args => period = args[0])),
                ("set_Statistic", (Func<object[], object>)(args => { shown.Add((period, args[0])); return null; })));
            var provider = Fake.Of<IStrategyProvider>(("Status", StrategyProviderStatus.Active), ("Details", Fake.Of<IStrategyProviderDetails>()));
            // The time service reports itself ready, with a fixed server time.
            var time = Fake.Of<ITimeService>(("IsReady", true), ("ServerUtcNow", (DateTime?)new DateTime(2024, 6, 1, 14, 30, 0)));

            new StrategyProviderTradeStatisticCardViewModel(Fake.Of<IStrategyProviderContext>(("StrategyProvider", provider)), repository,
                Fake.Of<ICopyTradeStatisticViewModelFactory>(("Create", card)), time, dialogs, commands, new PrivateCancellationTokenFactory());
            // The constructor has already requested the statistic of the initial period; this is
            // that pending load.
            var yearLoad = loads.Dequeue();
            await changePeriod();
            // Choosing the month starts a second request.
            var monthLoad = loads.Dequeue();
            var month = Fake.Of<IAggregatedSymbolDayStatistic>();
            // The new period's load finishes first and the old one last, the order in which a
            // stale result could overwrite a fresh one.
            monthLoad.SetResult(month);
            yearLoad.SetResult(Fake.Of<IAggregatedSymbolDayStatistic>());

            // A single entry: the old load that finished last must not be shown at all.
            Assert.Equal(new[] { ((object)TradeStatisticPeriod.TradeMonth, (object)month) }, shown);
        });
    }
}
