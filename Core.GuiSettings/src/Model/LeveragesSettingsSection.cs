/*
 * The permitted leverage values as an array, which is null when it is not set.
 */
namespace Core.GuiSettings.Model
{
    public class LeveragesSettingsSection : ISettingsSection
    {
        public int[] AllowedLeverages { get; set; }
    }
}
