/*
 * Configuration strings for swap properties: titles for long, short and three-day swaps, plus pips
 * and points labels.
 */
namespace Mobile.ViewModels.Symbols.Info.Providers.Swap
{
    public interface ISwapPropertiesConfiguration
    {
        string SwapLongTitle { get; }
        string SwapShortTitle { get; }
        string ThreeDaysSwapsTitle { get; }
        string PipsString { get; }
        string PointsString { get; }
    }
}
