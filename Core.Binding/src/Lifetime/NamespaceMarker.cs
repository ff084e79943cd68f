namespace Core.Binding.Lifetime
{
    /// <summary>
    /// Holds no code: view models import this namespace, so it must exist.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}
