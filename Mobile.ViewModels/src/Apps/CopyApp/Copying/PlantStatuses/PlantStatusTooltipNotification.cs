/*
 * Tooltip for one plant status; it shows an information popup with that status's title and
 * description.
 */
using Mobile.Domain.Copy.PlantStatuses;
using Mobile.Domain.PopupNotifications;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.PlantStatuses
{
    public class PlantStatusTooltipNotification : IPlantStatusTooltipNotification
    {
        private readonly PlantStatus _plantStatus;
        private readonly ISingleStatePopupNotificationFactory _popupNotificationFactory;

        public PlantStatusTooltipNotification(PlantStatus plantStatus, ISingleStatePopupNotificationFactory popupNotificationFactory)
        {
            _plantStatus = plantStatus;
            _popupNotificationFactory = popupNotificationFactory;
        }

        public void Show()
        {
            // Each call creates a new popup from the factory and shows it; nothing is kept between
            // calls.
            _popupNotificationFactory.CreateInformation(_plantStatus.ToPlantStatusTitle(), _plantStatus.ToPlantStatusTitleWithDescription()).Show();
        }
    }
}
