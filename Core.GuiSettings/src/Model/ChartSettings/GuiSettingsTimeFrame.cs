namespace Core.GuiSettings.Model.ChartSettings
{
    /// <summary>
    /// Time frame named in chart settings; a name the reader does not know reads as UndefinedValue.
    /// </summary>
    public enum GuiSettingsTimeFrame
    {
        UndefinedValue
    }
}
