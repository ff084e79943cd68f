namespace Mobile.Domain.Symbols
{
    /// <summary>
    /// How the swap of a symbol is expressed.
    /// </summary>
    public enum SwapCalculationType
    {
        Pips,
        Points,
        Percentage
    }

    /// <summary>
    /// Whether the symbol's minimal protection distances are set in points or in percent of the price.
    /// </summary>
    public enum SymbolDistanceType
    {
        Points,
        Percentage
    }

    /// <summary>
    /// The number of rollover days on which no swap is charged.
    /// </summary>
    public class GracePeriod
    {
        public GracePeriod(int skipRollowerDays)
        {
            SkipRollowerDays = skipRollowerDays;
        }

        public int SkipRollowerDays { get; }
    }

    /// <summary>
    /// The key a symbol is saved under: its name and, when the server gives one, its unified id.
    /// </summary>
    public sealed class SymbolPersistenceId
    {
        public SymbolPersistenceId(string name, int? unifiedId)
        {
            Name = name;
            UnifiedId = unifiedId;
        }

        public string Name { get; }

        public int? UnifiedId { get; }

        public override bool Equals(object obj)
        {
            return obj is SymbolPersistenceId other && other.Name == Name && other.UnifiedId == UnifiedId;
        }

        public override int GetHashCode()
        {
            return ((Name?.GetHashCode() ?? 0) * 397) ^ UnifiedId.GetHashCode();
        }

        public override string ToString()
        {
            return UnifiedId.HasValue ? UnifiedId.Value.ToString() : Name;
        }
    }

    /// <summary>
    /// Futures settings of a symbol; symbols that are not futures have EmptySymbolFuturesSettings.
    /// </summary>
    public abstract record SymbolFuturesSettingsBase;

    public sealed record EmptySymbolFuturesSettings : SymbolFuturesSettingsBase;

    public sealed record SymbolFuturesSettings(long ExpirationDateTimeInMinutes, long LastTradeDateTimeInMinutes) : SymbolFuturesSettingsBase;
}
