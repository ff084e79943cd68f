/*
 * Shows a popup telling the user how the filtered strategy list is now sorted. It reads the
 * current sorting type from the filter settings storage and picks a localized title and message
 * for that type. It fills the message with the localized word for descending order and the title
 * with a localized point string. It then builds an information notification through the factory
 * and passes it to the popup service. Four sorting types are handled; any other value throws
 * before a notification is built, so nothing is shown for it.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Copy.StrategyProviders.Filter;
using Mobile.Domain.PopupNotifications;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List;

namespace Mobile.Infrastructure.Repositories.Copy.StrategyProviders
{
    [Export(InstanceKind.Singleton, "Copy", typeof(IFilteredStrategySortingNotificationService))]
    public class FilteredStrategySortingNotificationService : IFilteredStrategySortingNotificationService
    {
        private readonly IPopupNotificationService _popupNotificationService;
        private readonly ISingleStatePopupNotificationFactory _singleStatePopupNotificationFactory;
        private readonly IStrategyProvidersFilterSettingsStorage _strategyProvidersFilterSettingsStorage;

        public FilteredStrategySortingNotificationService(
            IStrategyProvidersFilterSettingsStorage strategyProvidersFilterSettingsStorage,
            IPopupNotificationService popupNotificationService,
            ISingleStatePopupNotificationFactory singleStatePopupNotificationFactory
        )
        {
            _strategyProvidersFilterSettingsStorage = strategyProvidersFilterSettingsStorage;
            _popupNotificationService = popupNotificationService;
            _singleStatePopupNotificationFactory = singleStatePopupNotificationFactory;
        }
        
        /// <summary>
        /// Takes no arguments: the text always reflects the settings at the moment of the call, so
        /// it should run after the new sorting has been stored.
        /// </summary>
        public void ShowNotification()
        {
            var currentSortingType = _strategyProvidersFilterSettingsStorage.CurrentSettings.SortingType;

            // Both localized values are read once and shared by every branch; each title gets the
            // point string and each message gets the descending word.
            var point = MobileStrings.descPoint;
            var descending = MobileStrings.descending;

            string title, notificationText;
            // Each case sets both title and notificationText, so both are assigned before they are
            // used after the switch.
            switch (currentSortingType)
            {
                case StrategyProvidersSortingType.ByROI:
                    title = string.Format(MobileStrings.SortedByROI_0_, point);

                    notificationText =
                        string.Format(
                            MobileStrings.StrategiesHaveBeenSortedByTotalValueIn_0_Order,
                            descending
                        );
                    break;
                case StrategyProvidersSortingType.ByCopiers:
                    title = string.Format(MobileStrings.SortedByCopiers_0_, point);

                    notificationText =
                        string.Format(
                            MobileStrings.StrategiesHaveBeenSortedByAmountOfCopiersIn_0_Order,
                            descending
                        );
                    break;
                case StrategyProvidersSortingType.ByNominalValue:
                    title = string.Format(MobileStrings.SortedByNominalValue_0_, point);

                    notificationText =
                        string.Format(
                            MobileStrings.StrategiesHaveBeenSortedByAmountOfCopyingCapitalIn_0_Order,
                            descending
                        );
                    break;
                case StrategyProvidersSortingType.ByRank:
                    title = string.Format(MobileStrings.SortedByRank_0_, point);

                    notificationText =
                        string.Format(
                            MobileStrings.StrategiesHaveBeenSortedByRankIn_0_Order,
                            descending
                        );
                    break;
                default:
                    // A sorting type without a case here throws ArgumentOutOfRangeException; a new
                    // sorting type needs its own strings and case, or calling this method will
                    // fail.
                    throw new ArgumentOutOfRangeException();
            }

            // Created as an information popup holding only the chosen title and text; the popup
            // service handles how it is displayed.
            var notification = _singleStatePopupNotificationFactory.CreateInformation(title, notificationText);

            _popupNotificationService.ShowNotification(notification);
        }
    }
}
