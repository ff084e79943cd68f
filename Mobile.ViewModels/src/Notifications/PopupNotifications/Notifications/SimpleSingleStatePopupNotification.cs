/*
 * Defines a single-state popup whose caption, description and optional dismissal interval are
 * fixed at construction, plus a factory that builds it in the Success, Error or Information state.
 * Success and Error popups never get an interval. Information popups can get a null interval, a
 * caller-chosen one, or Timeout.InfiniteTimeSpan for the variant meant to stay until dismissed by
 * hand. SingleStatePopupNotificationBase and the notification service decide what the interval
 * does.
 */
using System;
using System.Threading;
using Core.Container.Attributes;
using Mobile.Domain.PopupNotifications;

namespace Mobile.ViewModels.Notifications.PopupNotifications.Notifications
{
    public class SimpleSingleStatePopupNotification : SingleStatePopupNotificationBase
    {
        public SimpleSingleStatePopupNotification(IPopupNotificationService popupNotificationService,
            PopupNotificationState popupNotificationState, string caption, string description,
            TimeSpan? dismissalInterval = null) : base(popupNotificationService, popupNotificationState)
        {
            // The base constructor runs before these assignments, so these overrides return null
            // for as long as the base constructor is running.
            DismissInterval = dismissalInterval;
            Description = description;
            Caption = caption;
        }
        
        public override string Caption { get; }
        public override string Description { get; }
        /// <summary>
        /// Get-only, so the interval cannot change after construction. Null is the default when a
        /// caller passes nothing.
        /// </summary>
        public override TimeSpan? DismissInterval { get; }
    }


    /// <summary>
    /// All popups created here share the one notification service given to the factory.
    /// </summary>
    [Export(typeof(ISingleStatePopupNotificationFactory))]
    public class SingleStatePopupNotificationFactory : ISingleStatePopupNotificationFactory
    {
        private readonly IPopupNotificationService _notificationService;

        public SingleStatePopupNotificationFactory(IPopupNotificationService notificationService)
        {
            _notificationService = notificationService;
        }
        
        /// <summary>
        /// No interval is passed, so DismissInterval stays null for Success popups, and the same
        /// holds for Error popups.
        /// </summary>
        public ISingleStatePopupNotification CreateSuccess(string caption, string description)
        {
            return new SimpleSingleStatePopupNotification(_notificationService, PopupNotificationState.Success, caption, description);
        }

        public ISingleStatePopupNotification CreateError(string caption, string description)
        {
            return new SimpleSingleStatePopupNotification(_notificationService, PopupNotificationState.Error, caption, description);
        }
        
        /// <summary>
        /// Delegates with a null interval, so a plain information popup dismisses the same way as
        /// the Success and Error ones.
        /// </summary>
        public ISingleStatePopupNotification CreateInformation(string caption, string description)
        {
            return CreateInformationWithInterval(caption, description, null);
        }

        public ISingleStatePopupNotification CreateInformationWithInterval(string caption, string description, TimeSpan? dismissalInterval)
        {
            return new SimpleSingleStatePopupNotification(_notificationService, PopupNotificationState.Information, caption, description, dismissalInterval);
        }

        /// <summary>
        /// Timeout.InfiniteTimeSpan is the .NET constant for an infinite timeout, a TimeSpan of
        /// minus one millisecond.
        /// </summary>
        public ISingleStatePopupNotification CreateInformationWhichStaysUntilDismissedManually(string caption, string description)
        {
            return CreateInformationWithInterval(caption, description, Timeout.InfiniteTimeSpan);
        }
    }
}
