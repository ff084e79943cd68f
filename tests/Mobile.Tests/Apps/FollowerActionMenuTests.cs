/*
 * Checks that the restart, stop, add-funds and remove-funds menu items show or hide according to
 * the follower's status, and update when it changes. The fake follower reads _status on every call
 * and keeps the Updated subscribers in _updated. A test can therefore change the field and raise
 * _updated, as a real status change would. xUnit makes a new instance for each test, so these
 * fields never leak between tests.
 */
using System;
using Mobile.Domain.Copy.Followers;
using Mobile.ViewModels.Apps.CopyApp.Copying;
using Mobile.ViewModels.Apps.CopyApp.Copying.ActionMenu.MenuItems;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Services.Navigation;
using Xunit;

namespace Mobile.Tests.Apps
{
    /// <summary>
    /// Which copy actions the follower menu offers for each follower status.
    /// </summary>
    public class FollowerActionMenuTests
    {
        /// <summary>
        /// Each Create call returns a new fake command; the menu items only need one to exist.
        /// </summary>
        private static readonly INavigationCommandFactory Commands = Fake.Of<INavigationCommandFactory>(
            ("Create", (Func<object[], object>)(_ => Fake.Of<INavigationCommand>())));

        private static readonly INavigationService Navigation = Fake.Of<INavigationService>();

        private FollowerStatus _status;
        private Action _updated;

        /// <summary>
        /// Status is a delegate, not a fixed value, so later writes to _status are seen by view
        /// models already built.
        /// </summary>
        private IFollower Follower() => Fake.Of<IFollower>(
            ("FollowerStatus", (Func<object[], object>)(_ => _status)),
            ("add_Updated", (Func<object[], object>)(args => _updated += (Action)args[0])),
            ("remove_Updated", (Func<object[], object>)(args => _updated -= (Action)args[0])));

        /// <summary>
        /// Active offers stop and funds; Paused offers restart and stop; Closed offers nothing.
        /// </summary>
        [Theory]
        [InlineData(FollowerStatus.Active, false, true, true)]
        [InlineData(FollowerStatus.Paused, true, true, false)]
        [InlineData(FollowerStatus.Closed, false, false, false)]
        public void Menu_offers_restart_only_when_paused_stop_while_copying_or_paused_and_funds_only_while_active(
            FollowerStatus status, bool restart, bool stop, bool funds)
        {
            _status = status;
            var follower = Follower();

            Assert.Equal(restart, new RestartCopyingMenuItemViewModel(follower, ActionMenuLocation.CopyingTab, Commands, Navigation).IsVisible);
            Assert.Equal(stop, new StopCopyingMenuItemViewModel(follower, ActionMenuLocation.CopyingTab, Commands, Navigation).IsVisible);
            Assert.Equal(funds, new AddFundsMenuItemViewModel(follower, ActionMenuLocation.CopyingTab, Commands, Navigation).IsVisible);
            // Add and remove funds share one expectation: both follow the same active-only rule.
            Assert.Equal(funds, new RemoveFundsMenuItemViewModel(follower, ActionMenuLocation.CopyingTab, Commands, Navigation).IsVisible);
        }

        [Fact]
        public void A_follower_that_gets_paused_starts_offering_restart()
        {
            _status = FollowerStatus.Active;
            var item = new RestartCopyingMenuItemViewModel(Follower(), ActionMenuLocation.FollowerDetailsScreen, Commands, Navigation);
            var changes = 0;
            // Counts change notifications so the test can show exactly one is raised.
            item.IsVisibleChanged += () => changes++;

            _status = FollowerStatus.Paused;
            // Raises the follower's Updated event, which makes the item recompute its visibility
            // from the new status.
            _updated();

            Assert.True(item.IsVisible);
            // Exactly one notification shows the item raised the event once for the one visibility
            // change.
            Assert.Equal(1, changes);
        }
    }
}
