namespace Core.BrokerConfiguration.SymbolConfiguration.Time
{
    /// <summary>
    /// Holds no logic: the chart document model imports this namespace without using a type of it.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}
