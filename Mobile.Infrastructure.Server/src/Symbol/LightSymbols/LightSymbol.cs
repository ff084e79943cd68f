using Mobile.Domain.Symbols;

namespace Mobile.Infrastructure.Server.Symbol.LightSymbols
{
    /// <summary>
    /// A symbol as the server's symbol list gives it: name and state, without trading details.
    /// </summary>
    public sealed class LightSymbol : ILightSymbol
    {
        public LightSymbol(long id, string name, bool isEnabled, string description, string assetClassName)
        {
            Id = id;
            Name = name;
            IsEnabled = isEnabled;
            Description = description;
            AssetClassName = assetClassName;
        }

        public long Id { get; }
        public string Name { get; }
        public bool IsEnabled { get; }
        public string Description { get; }
        public string AssetClassName { get; }

        public override string ToString() => Name;
    }
}
