/*
 * Direction of an exchange relative to the account's deposit asset.
 */
namespace Mobile.Domain.Account
{
    public enum ExchangeDirection
    {
        ToDepositAssetFrom,
        FromDepositAssetTo
    }
}
