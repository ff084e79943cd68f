namespace Core.GuiSettings.Model
{
    /// <summary>
    /// A whole GUI settings document as it is read from the server or from storage.
    /// </summary>
    public interface IGuiSettings
    {
    }
}
