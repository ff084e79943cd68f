/*
 * Lots is the first member, so it is this enum's default value.
 */
namespace Mobile.ViewModels.Services.AssetClass
{
    public enum AssetClassTradingMode
    {
        Lots,
        Units,
        FakeSpreadBetting
    }
}
