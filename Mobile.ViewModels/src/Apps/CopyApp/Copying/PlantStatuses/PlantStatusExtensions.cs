/*
 * Maps a plant status to a short title, and to a title with an explanation.
 */
using Mobile.Domain.Copy.PlantStatuses;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.PlantStatuses
{
    /// <summary>Texts shown for a broker's copy plant status.</summary>
    public static class PlantStatusExtensions
    {
        /// <summary>
        /// Any value other than Disabled or Limited, including statuses not named here, reads as
        /// available.
        /// </summary>
        public static string ToPlantStatusTitle(this PlantStatus plantStatus) => plantStatus switch
        {
            PlantStatus.Disabled => "Copy disabled",
            PlantStatus.Limited => "Copy limited",
            _ => "Copy available"
        };

        /// <summary>
        /// The available case has no explanation, so both methods return the same text for it.
        /// </summary>
        public static string ToPlantStatusTitleWithDescription(this PlantStatus plantStatus) => plantStatus switch
        {
            PlantStatus.Disabled => "Copy disabled: copying is not available for this broker.",
            PlantStatus.Limited => "Copy limited: new copying cannot be started for this broker.",
            _ => "Copy available"
        };
    }
}
