namespace Mobile.Domain.Symbols
{
    public interface IAssetInfo
    {
        long Id { get; }

        string DisplayName { get; }

        /// <summary>
        /// Decimals an amount in this asset is shown with.
        /// </summary>
        int Digits { get; }
    }
}
