/*
 * Checks EquityStopLossDeactivationRequiredValueSourceFactory against a fixed equity of 1000. The
 * equity left is 1000 minus the amount removed, and it is compared with the follower's equity stop
 * loss threshold. Each case builds the follower, its provider, the equity factory and the amount
 * source as fakes.
 */
using System;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Equity;
using Mobile.Domain.Repositories;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Apps.CopyApp.Copying.RemoveFunds;
using Xunit;

namespace Mobile.Tests.Apps
{
    /// <summary>
    /// Removing funds warns that the equity stop loss will be turned off once the equity left
    /// reaches the stop loss level.
    /// </summary>
    public class RemoveFundsEquityStopLossTests
    {
        /// <summary>
        /// 300 leaves 700, above 600, so false. 400 leaves exactly 600, so true: reaching the level
        /// counts. 500 leaves 500, so true. With no threshold, even 900 is false.
        /// </summary>
        [Theory]
        [InlineData(300d, 600d, false)]
        [InlineData(400d, 600d, true)]
        [InlineData(500d, 600d, true)]
        [InlineData(900d, null, false)]
        public void Removing_down_to_the_equity_stop_loss_requires_deactivating_it(double amount, double? threshold, bool expected)
        {
            // Attribute arguments cannot be decimal, so the theory passes doubles and converts
            // them here.
            var follower = Fake.Of<IFollower>(("EquityStopLossThreshold", threshold.HasValue ? (decimal?)threshold.Value : null));
            var followerProvider = Fake.Of<IRepositoryItemProvider<IFollower>>(("Item", follower));
            var equity = Fake.Of<IFollowerEquityValueSource>(("Value", (decimal?)1000m));
            // The factory ignores its arguments and always returns a source whose raw value is the
            // 1000 equity.
            var equityFactory = Fake.Of<IFollowerFormattedEquityValueSourceFactory>(
                ("Create", (Func<object[], object>)(_ => Fake.Of<IFollowerFormattedEquityValueSource>(("RawValueSource", equity)))));
            var amountSource = Fake.Of<IValueSource<decimal>>(("Value", (decimal)amount));

            var source = new EquityStopLossDeactivationRequiredValueSourceFactory(equityFactory).Create(followerProvider, amountSource);

            Assert.Equal(expected, source.Value);
        }
    }
}
