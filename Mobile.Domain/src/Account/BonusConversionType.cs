/*
 * Two bonus conversion bases: Money is an alias for UsdVolume (0) and LotTimesLeverage is an alias
 * for Lots (1).
 */
namespace Mobile.Domain.Account
{
    public enum BonusConversionType
    {
        UsdVolume,
        Lots,
        Money = UsdVolume,
        LotTimesLeverage = Lots
    }
}
