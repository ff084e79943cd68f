/*
 * Reduces the states of several popup notifications to one state by priority: errors beat work in
 * progress, which beats warnings, then Hidden, then ProgressFinished.
 */
using System;
using System.Linq;
using Core.Container.Attributes;
using Core.Mapper.Attributes;
using Mobile.Domain.PopupNotifications;

namespace Mobile.ViewModels.Notifications.Aggregation
{
    [Export(InstanceKind.SingleInstancePerApplication, typeof(IAggregatedNotificationStateCalculator))]
    public class AggregatedNotificationStateCalculator : IAggregatedNotificationStateCalculator
    {
        public PopupNotificationState Calculate(PopupNotificationState[] states)
        {
            // An empty set of states yields Hidden, the same result as a set holding only Hidden
            // states.
            if (!states.Any())
            {
                return PopupNotificationState.Hidden;
            }

            var hasErrors = false;
            var hasInProgress = false;
            var hasWarnings = false;
            var hasSucceeded = false;

            foreach (var state in states)
            {
                // Hidden is recorded as success; ProgressFinished sets no flag, so it wins only
                // when every entry is ProgressFinished. Any other enum value throws.
                switch (state)
                {
                    case PopupNotificationState.ProgressFinished:
                        break;
                    case PopupNotificationState.InProgress:
                        hasInProgress = true;
                        break;
                    case PopupNotificationState.HasErrors:
                        hasErrors = true;
                        break;
                    case PopupNotificationState.HasWarnings:
                        hasWarnings = true;
                        break;
                    case PopupNotificationState.Hidden:
                        hasSucceeded = true;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }

            // Example: ProgressFinished, HasWarnings and Hidden give HasWarnings; adding one
            // InProgress gives InProgress; adding one HasErrors gives HasErrors.
            if (hasErrors)
            {
                return PopupNotificationState.HasErrors;
            }

            if (hasInProgress)
            {
                return PopupNotificationState.InProgress;
            }

            if (hasWarnings)
            {
                return PopupNotificationState.HasWarnings;
            }

            if (hasSucceeded)
            {
                return PopupNotificationState.Hidden;
            }

            return PopupNotificationState.ProgressFinished;
        }
    }
}
