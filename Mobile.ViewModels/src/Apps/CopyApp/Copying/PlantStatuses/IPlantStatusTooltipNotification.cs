namespace Mobile.ViewModels.Apps.CopyApp.Copying.PlantStatuses
{
    /// <summary>
    /// Tooltip that explains a broker plant status; Show puts it on screen.
    /// </summary>
    public interface IPlantStatusTooltipNotification
    {
        void Show();
    }
}
