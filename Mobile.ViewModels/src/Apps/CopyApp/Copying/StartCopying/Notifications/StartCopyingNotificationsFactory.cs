/*
 * Builds the popup notifications for the start-copying flow through a single-state popup factory:
 * one success popup, one error popup and four informational popups, all worded from localized
 * strings. The informational ones use the factory variant that stays until dismissed manually.
 */
using Core.Container.Attributes;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.PopupNotifications;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.Notifications
{
    [Export(InstanceKind.Singleton, "Copy", typeof(IStartCopyingNotificationsFactory))]
    public class StartCopyingNotificationsFactory : IStartCopyingNotificationsFactory
    {
        /// <summary>
        /// The only collaborator; each method delegates to one of its create methods.
        /// </summary>
        private readonly ISingleStatePopupNotificationFactory _popupNotificationFactory;

        public StartCopyingNotificationsFactory(ISingleStatePopupNotificationFactory popupNotificationFactory)
        {
            _popupNotificationFactory = popupNotificationFactory;
        }

        public IPopupNotification CreateCopyingStartedNotification(IStrategyProvider strategyProvider)
        {
            // The strategy provider's name fills the message placeholder; a null provider throws
            // when Name is read.
            return _popupNotificationFactory.CreateSuccess(MobileStrings.Copy_CopyingStarted,
                string.Format(MobileStrings.Copy_YouHaveSuccessfullyStartedCopying_0_Strategy, strategyProvider.Name));
        }

        public IPopupNotification CreateCopyingNotStartedNotification(string errorDescription)
        {
            // The error description becomes the message unchanged, under a fixed caption.
            return _popupNotificationFactory.CreateError(MobileStrings.Copy_CannotStartCopying, errorDescription);
        }

        public IPopupNotification CreateAmountTooltipNotification()
        {
            // The caption is the plain Amount string; the body describes the funds allocated from
            // the selected account.
            return _popupNotificationFactory.CreateInformationWhichStaysUntilDismissedManually(MobileStrings.Amount,
                MobileStrings.Copy_AmountTooltipNotification_TheAmountOfFundsThatWillBeAllocatedFromSelectedAccountToCopyThisStrategy);
        }

        public IPopupNotification CreateLeveragesMismatchNotification()
        {
            // Both caption and body are fixed strings; nothing about the actual leverages is
            // passed in.
            return _popupNotificationFactory.CreateInformationWhichStaysUntilDismissedManually(MobileStrings.Copy_YourLeverageIsLessThanTheStrategyProviderLeverage, 
                MobileStrings.Copy_ThereIsAChanceThatYourMarginWillNotBeEnoughToCopyAllTheTradesOfTheStrategyProvider);
        }

        public IPopupNotification CreatePositionsWillImmediatelyOpenNotification()
        {
            // Takes no arguments, so the popup never names the positions or the rates.
            return _popupNotificationFactory.CreateInformationWhichStaysUntilDismissedManually(MobileStrings.Copy_CaptionAllTheOpenPositionsOfTheStrategyWillBeImmediatelyOpened,
                MobileStrings.Copy_PositionsWillBeOpenedForYouWithTheCurrentMarketRates);
        }

        public IPopupNotification CreateEquityStopLossWillBeAppliedNotification()
        {
            // Uses the general EquityStopLossDescription string as the body, not the worked
            // example built by SetEquityStopLossDescriptionUtils.
            return _popupNotificationFactory.CreateInformationWhichStaysUntilDismissedManually(MobileStrings.EquityStopLoss,
                MobileStrings.EquityStopLossDescription);
        }
    }
}
