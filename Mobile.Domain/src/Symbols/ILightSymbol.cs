namespace Mobile.Domain.Symbols
{
    /// <summary>
    /// The few details of a symbol known before its full settings are loaded.
    /// </summary>
    public interface ILightSymbol
    {
        long Id { get; }

        string Name { get; }
        bool IsEnabled { get; }

        string Description { get; }

        /// <summary>Name of the symbol's asset class, or null when unknown.</summary>
        string AssetClassName { get; }
    }
}
