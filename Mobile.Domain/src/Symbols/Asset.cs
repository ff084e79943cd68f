/*
 * An immutable description of an asset, set once through the constructor, with two derived names
 * that fall back to Name.
 */
namespace Mobile.Domain.Symbols
{
    public sealed class Asset : IAsset
    {
        public Asset(IAssetInfo info, string name, string calendarAlias, string description, AssetType assetType, bool isDepositAsset, bool isDepositable, bool isMajor)
        {
            Info = info;
            Name = name;
            CalendarAlias = calendarAlias;
            Description = description;
            AssetType = assetType;
            IsDepositAsset = isDepositAsset;
            IsDepositable = isDepositable;
            IsMajor = isMajor;
        }

        public IAssetInfo Info { get; }

        public string Name { get; }

        /// <summary>
        /// Falls back to Name when Info is null or its display name is null; an empty display name
        /// is kept as it is.
        /// </summary>
        public string DisplayName => Info?.DisplayName ?? Name;

        public string CalendarAlias { get; }

        /// <summary>
        /// Unlike DisplayName, an empty alias also falls back: an alias of "" with the name "EUR"
        /// gives "EUR".
        /// </summary>
        public string CalendarAliasOrName => string.IsNullOrEmpty(CalendarAlias) ? Name : CalendarAlias;

        public string Description { get; }

        public AssetType AssetType { get; }

        public bool IsDepositAsset { get; }

        public bool IsDepositable { get; }

        public bool IsMajor { get; }

        public override string ToString()
        {
            return Name;
        }
    }
}
