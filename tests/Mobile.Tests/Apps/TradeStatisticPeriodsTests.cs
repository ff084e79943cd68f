using System;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Copy.Roi;
using Mobile.Domain.Copy.StrategyProviders;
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
            Func<Task> changePeriod = null;
            var commands = Fake.Of<IAsyncMobileRelayCommandFactory>(
                ("CreateSingularCommand", (Func<object[], object>)(args => { changePeriod = (Func<Task>)args[0]; return null; })));
            string[] listed = null;
            var dialogs = Fake.Of<IDialogService>(("ShowSingleChoiceItemsDialogAsync", (Func<object[], object>)(args =>
            {
                listed = Array.ConvertAll((TradeStatisticPeriod[])args[1], ((Func<TradeStatisticPeriod, string>)args[3]).Invoke);
                return Task.FromResult(DialogResult.Fail<TradeStatisticPeriod>());
            })));
            var context = Fake.Of<IStrategyProviderContext>(("StrategyProvider", Fake.Of<IStrategyProvider>()));

            new StrategyProviderTradeStatisticCardViewModel(context, Fake.Of<IStrategyProviderStatisticRepository>(), Fake.Of<ICopyTradeStatisticViewModelFactory>(),
                Fake.Of<ITimeService>(), dialogs, commands, new PrivateCancellationTokenFactory());
            await changePeriod();

            Assert.Equal(new[] { "All time", "3 months", "1 month", "1 year" }, listed);
        }
    }
}
