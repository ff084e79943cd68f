namespace Core.GuiSettings.Model
{
    /// <summary>
    /// A section of a broker's GUI settings document; each section is stored and read on its own.
    /// </summary>
    public interface ISettingsSection
    {
    }
}
