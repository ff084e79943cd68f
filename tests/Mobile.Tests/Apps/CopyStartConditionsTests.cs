/*
 * Checks the start-copying and remove-funds amount validators and how a strategy provider context
 * refreshes. Inputs are interface fakes that answer only the members named; any other member
 * returns its type's default. Each test asserts only the number of errors or their text.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.TryResult;
using Mobile.ViewModels.Apps.CopyApp.Copying.RemoveFunds;
using Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Context;
using Mobile.ViewModels.Instrumentation.Formatting;
using Xunit;

namespace Mobile.Tests.Apps
{
    public class CopyStartConditionsTests
    {
        /// <summary>
        /// The formatter fake returns its first argument as plain text, so an error message holds
        /// the bare number (for example "100") that a test can search for.
        /// </summary>
        private static readonly IMoneyFormatter Money = Fake.Of<IMoneyFormatter>(
            ("FormatWithPrecisionAndPrefixAsSign", (System.Func<object[], object>)(args => args[0].ToString())));

        /// <summary>
        /// The deposit currency and asset digits are fixed here. Only the amount, the available
        /// funds and the minimum investment vary between tests.
        /// </summary>
        private static IStartCopyingViewModel Start(decimal amount, decimal? availableFunds, decimal? minInvestment) =>
            Fake.Of<IStartCopyingViewModel>(
                ("Amount", amount),
                ("AvailableFunds", availableFunds),
                ("MinInvestmentInAccountCurrency", minInvestment),
                ("AssetDigits", 2),
                ("SelectedAccountDepositCurrency", "USD"));

        [Fact]
        public void An_amount_within_the_minimum_and_the_available_funds_starts_copying()
        {
            var validator = new StartCopyingViewModelValidator(Money);

            Assert.Empty(validator.GetErrors(Start(500m, 1000m, 100m)));
            // An amount equal to the available funds (1000 of 1000) passes, so the upper bound set
            // by the funds is inclusive.
            Assert.Empty(validator.GetErrors(Start(1000m, 1000m, 100m)));
        }

        [Fact]
        public void An_amount_below_the_minimum_investment_is_rejected()
        {
            var validator = new StartCopyingViewModelValidator(Money);

            var errors = validator.GetErrors(Start(50m, 1000m, 100m));

            // 50 is below the minimum of 100. The message carries "100" because the fake formatter
            // returns the number unchanged.
            Assert.Contains(errors, error => error.ErrorMessage.Contains("100"));
        }

        [Fact]
        public void An_amount_above_the_available_funds_is_rejected()
        {
            var validator = new StartCopyingViewModelValidator(Money);

            // 1500 exceeds the funds of 1000 but meets the minimum, so exactly one error is
            // expected.
            Assert.Single(validator.GetErrors(Start(1500m, 1000m, 100m)));
        }

        [Fact]
        public void Funds_below_the_minimum_block_copying_whatever_the_amount()
        {
            var validator = new StartCopyingViewModelValidator(Money);

            // The funds (80) are below the minimum (100), and the amount 150 is also above those
            // funds. The test expects two errors.
            var errors = validator.GetErrors(Start(150m, 80m, 100m));

            Assert.Equal(2, errors.Count);
        }

        [Fact]
        public void Nothing_entered_yet_shows_no_error()
        {
            var validator = new StartCopyingViewModelValidator(Money);

            // An amount of 0 counts as nothing entered. No error shows even though the funds (10)
            // are below the minimum (100).
            Assert.Empty(validator.GetErrors(Start(0m, 10m, 100m)));
        }

        [Fact]
        public void The_maximum_amount_is_exclusive()
        {
            var validator = new StartCopyingViewModelValidator(Money);

            // With AvailableFunds null, only the maximum limits the amount. 21,474,836 is rejected
            // while 21,474,835 passes.
            Assert.NotEmpty(validator.GetErrors(Start(21_474_836m, null, 1m)));
            Assert.Empty(validator.GetErrors(Start(21_474_835m, null, 1m)));
        }

        [Fact]
        public void No_more_than_the_available_amount_can_be_removed()
        {
            var validator = new RemoveFundsAmountValidator();

            // Only the available amount (300) and its display text are set. The amount under test
            // is the only thing that changes.
            IRemoveFundsViewModel Remove(decimal amount) => Fake.Of<IRemoveFundsViewModel>(
                ("Amount", amount), ("AvailableToRemove", 300m), ("AvailableToRemoveString", "300"));

            Assert.Empty(validator.GetErrors(Remove(300m)));
            // One cent over the 300 available gives exactly one error, while 300 itself passes.
            Assert.Single(validator.GetErrors(Remove(300.01m)));
        }

        [Fact]
        public void A_provider_opened_from_an_invite_link_keeps_the_link_when_refreshed_after_a_reconnect()
        {
            // The cache was cleared on the reconnect, so the lookup loads a fresh provider.
            Action becameReady = null;
            // The fake stores the handler the context adds to IsReadyChanged in becameReady. The
            // name is add_IsReadyChanged because the fake strips only a "get_" prefix. The lookup
            // answers a provider with no invite link.
            var repository = Fake.Of<IFilteredStrategyProviderRepository>(("IsReady", true),
                ("add_IsReadyChanged", (Func<object[], object>)(args => becameReady = (Action)args[0])),
                ("GetStrategyProviderOrNullAsync", Task.FromResult(TryResult.From<IStrategyProvider>(new StrategyProvider(501, "Provider", StrategyProviderStatus.Active)))));
            var invite = new InviteLinkParameters("code", 7);
            var context = new StrategyProviderContext(new StrategyProvider(501, "Provider", StrategyProviderStatus.Active) { InviteLinkParameters = invite }, repository);

            // Raising the captured handler stands for the repository becoming ready again, which
            // makes the context reload its provider.
            becameReady();

            // The reloaded provider has no link, so the test passes only if the context carries
            // the original invite instance over to it.
            Assert.Same(invite, context.StrategyProvider.InviteLinkParameters);
        }
    }
}
