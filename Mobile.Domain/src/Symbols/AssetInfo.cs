/*
 * An immutable asset id, display name and digit count, all set once in the constructor.
 */
namespace Mobile.Domain.Symbols
{
    public sealed class AssetInfo : IAssetInfo
    {
        public AssetInfo(long id, string displayName, int digits)
        {
            Id = id;
            DisplayName = displayName;
            Digits = digits;
        }

        public long Id { get; }

        public string DisplayName { get; }

        public int Digits { get; }
    }
}
