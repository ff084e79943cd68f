namespace Core.GuiSettings.Model.PELLARO
{
    /// <summary>
    /// Environment of the first account a broker offers.
    /// </summary>
    public enum EnvironmentType
    {
        Demo,
        Live
    }
}
