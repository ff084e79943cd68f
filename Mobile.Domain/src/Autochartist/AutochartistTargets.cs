namespace Mobile.Domain.Autochartist
{
    /// <summary>Fibonacci target prices of a pattern, by target number; null when not sent.</summary>
    public sealed class AutochartistTargets
    {
        public double? Target3 { get; init; }
        public double? Target5 { get; init; }
        public double? Target6 { get; init; }
        public double? Target7 { get; init; }
        public double? Target10 { get; init; }
        public double? Target12 { get; init; }
        public double? Target16 { get; init; }
    }
}
