/*
 * A popup bound to a promise whose caption and description follow its current State. The waiting
 * states and Information show in-progress text, while Success and Error show their own messages.
 * PromisePopupNotificationBase receives the promise and holds the state, and this class only maps
 * each state to localized strings. Both properties are computed on every read, so the text changes
 * as the state moves on.
 */
using System;
using Mobile.Domain.Promises;
using Mobile.Domain.PopupNotifications;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Notifications.PopupNotifications.Notifications
{
    internal sealed class GettingRequiredDataPopupNotification :
        PromisePopupNotificationBase<PromiseResult>, IGettingRequiredDataPopupNotification
    {
        public GettingRequiredDataPopupNotification(IPopupNotificationService popupNotificationService, IPromise<PromiseResult> promise)
            : base(popupNotificationService, promise)
        {
        }

        public override string Caption
        {
            get
            {
                switch (State)
                {
                    // WaitingCache and Information are grouped with Waiting, so all three read as
                    // the request still running.
                    case PopupNotificationState.Waiting:
                    case PopupNotificationState.WaitingCache:
                    case PopupNotificationState.Information:
                        // The ellipsis is added here in code, not in the localized string.
                        return MobileStrings.InProgress + "...";
                    case PopupNotificationState.Success:
                        return MobileStrings.Success;
                    case PopupNotificationState.Error:
                        return MobileStrings.Error;
                    // Any state not listed throws, so a new PopupNotificationState member needs a
                    // case here and in Description.
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        public override string Description
        {
            get
            {
                switch (State)
                {
                    case PopupNotificationState.Waiting:
                    case PopupNotificationState.WaitingCache:
                    case PopupNotificationState.Information:
                        return MobileStrings.GettingRequiredDataPopupNotification_ProcessingRequestPleaseWait;
                    // The cases cover the same set of states as Caption, so both properties throw
                    // for exactly the same values.
                    case PopupNotificationState.Error:
                        return MobileStrings.GettingRequiredDataPopupNotification_RequestRejectedPleaseTryAgain;
                    case PopupNotificationState.Success:
                        return MobileStrings.GettingRequiredDataPopupNotification_RequestCompleted;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }
    }
}
