namespace Core.GuiSettings.ChartColors
{
    /// <summary>
    /// Holds no logic: the chart colour document model imports this namespace without using a type
    /// of it.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}
