namespace Mobile.Domain.Symbols
{
    /// <summary>
    /// A currency, commodity or other asset that symbols are quoted in and accounts are held in.
    /// </summary>
    public interface IAsset
    {
        IAssetInfo Info { get; }

        string Name { get; }

        string DisplayName { get; }

        string CalendarAlias { get; }

        /// <summary>
        /// The economic calendar alias, or the name when the asset has none.
        /// </summary>
        string CalendarAliasOrName { get; }

        string Description { get; }

        AssetType AssetType { get; }

        bool IsDepositAsset { get; }

        bool IsDepositable { get; }

        bool IsMajor { get; }
    }
}
