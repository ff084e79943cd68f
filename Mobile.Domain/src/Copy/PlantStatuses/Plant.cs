namespace Mobile.Domain.Copy.PlantStatuses
{
    /// <summary>A trading plant and how far copying is allowed on it.</summary>
    public sealed class Plant
    {
        public Plant(string plantId, PlantStatus plantStatus)
        {
            PlantId = plantId;
            PlantStatus = plantStatus;
        }

        public string PlantId { get; }

        public PlantStatus PlantStatus { get; }
    }
}
