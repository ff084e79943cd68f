/*
 * Named accent colors a ribbon item can use, positive or negative.
 */
namespace Mobile.ViewModels.FluidOnBoardingRibbon.Items
{
    public enum FluidOnBoardingColor
    {
        PositiveAccentColor,
        NegativeAccentColor
    }
}
