/*
 * Represents a transitional step shown while a position is closing, with an absolute progress
 * increase of 0. It waits for a popup notification to be removed from the notification aggregator
 * and then moves the state machine to PositionClosed. The handler is attached in the constructor
 * and detached in Dispose.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.PopupNotifications;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.ViewModels.Notifications;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    [Export(InstanceKind.FromTestUtils, typeof(IClosingPositionTutorialState))]
    public class ClosingPositionTutorialState : TutorialStateBase, IClosingPositionTutorialState
    {
        private readonly IMobileNotificationAggregator _notificationAggregator;
        private readonly Lazy<ITutorialStateMachine> _tutorialStateMachineLazy;

        public ClosingPositionTutorialState(IMobileNotificationAggregator notificationAggregator,
            Lazy<ITutorialStateMachine> tutorialStateMachineLazy) : base(TutorialStep.ClosingPosition)
        {
            _notificationAggregator = notificationAggregator;
            _tutorialStateMachineLazy = tutorialStateMachineLazy;
            _notificationAggregator.Removed += OnNotificationRemoved;
        }

        public override int? AbsoluteProgressBarValueIncrease => 0;

        public override double? PercentProgressBarValueIncrease => null;

        /// <summary>
        /// The removed notification is not inspected, so the removal of any popup while this state
        /// is active ends it.
        /// </summary>
        private void OnNotificationRemoved(IPopupNotification obj)
        {
            _tutorialStateMachineLazy.Value.MoveTo(TutorialStep.PositionClosed);
        }

        public override void Dispose()
        {
            _notificationAggregator.Removed -= OnNotificationRemoved;
            base.Dispose();
        }
    }
}
