namespace Core.Binding.Container.Factories
{
    /// <summary>
    /// Holds no code: view models import this namespace, so it must exist.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}
