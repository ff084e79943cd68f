/*
 * Immutable cap on deposits for one named asset, held as a decimal, so the amount carries no
 * binary rounding.
 */
namespace Mobile.Domain.Application.Configuration
{
    public class MaximumDepositPerAsset
    {
        public MaximumDepositPerAsset(string assetName, decimal maximumDeposit)
        {
            AssetName = assetName;
            MaximumDeposit = maximumDeposit;
        }
        
        public string AssetName { get; }
        
        public decimal MaximumDeposit { get; }
    }
}
