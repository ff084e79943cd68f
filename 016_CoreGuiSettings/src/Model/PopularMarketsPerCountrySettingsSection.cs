namespace Core.GuiSettings.Model
{
    public class PopularMarketsPerCountrySettingsSection : ISettingsSection
    {
    }
}
