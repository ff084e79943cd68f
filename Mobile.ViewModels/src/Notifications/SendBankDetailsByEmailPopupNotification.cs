/*
 * Popup shown while bank details are sent by email, tracking a promise whose result carries a
 * response. Its caption and description are chosen by the current State, which the promise base
 * moves from InProgress to Success or Error, so anything refreshing on StateChanged picks up the
 * new texts.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Connection.Promises;
using Mobile.Domain.PopupNotifications;
using Mobile.Domain.Promises;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Notifications
{
    [Export(InstanceKind.Transient, typeof(ISendBankDetailsByEmailNotification))]
    public class SendBankDetailsByEmailPopupNotification : PromisePopupNotificationBase<PromiseResultWithResponse>, ISendBankDetailsByEmailNotification
    {
        public SendBankDetailsByEmailPopupNotification(
            IPopupNotificationService popupNotificationService,
            IPromise<PromiseResultWithResponse> action)
            : base(popupNotificationService, action)
        {
        }

        public override string Caption
        {
            get
            {
                // Any state other than the three listed throws ArgumentOutOfRangeException, here
                // and in Description, so a new PopupNotificationState value needs a case in both
                // switches.
                switch (State)
                {
                    case PopupNotificationState.InProgress:
                        return MobileStrings.BankRequisiteEmailNotification_Caption_InProgress;

                    case PopupNotificationState.Success:
                        return MobileStrings.BankRequisiteEmailNotification_Caption_Success;

                    case PopupNotificationState.Error:
                        // The error caption is the general error string, while the error
                        // description below is specific to this request.
                        return MobileStrings.Error_WithExclamationPoint;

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
                    case PopupNotificationState.InProgress:
                        return MobileStrings.BankRequisiteEmailNotification_Description_InProgress;

                    case PopupNotificationState.Success:
                        return MobileStrings.BankRequisiteEmailNotification_Description_Success;

                    case PopupNotificationState.Error:
                        return MobileStrings.BankRequisiteEmailNotification_Description_Error;

                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }
    }
}
