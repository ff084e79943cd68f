/*
 * Holds fixed strings used as export contracts and tag values. Classes with different names carry
 * identical strings, so code that matches on the value treats, for example, Scopes.Chart and
 * ExportContracts.Chart alike.
 */
namespace Core.Container.Attributes
{
    // Scope names used as export contracts.

    public static class Scopes
    {
        public const string Chart = "Chart";
    }

    public static class Scope
    {
        public const string Chart = "Chart";
    }

    public static class ExportScope
    {
        public const string Chart = "Chart";
    }

    public static class ExportContracts
    {
        public const string Chart = "Chart";
    }

    public static class ContainerInstance
    {
        public const string Copy = "Copy";
    }

    public static class CompositionContractNames
    {
        public const string CopyContractName = "Copy";
    }

    public static class TagValue
    {
        public const string Blotter = "Blotter";
    }
}
