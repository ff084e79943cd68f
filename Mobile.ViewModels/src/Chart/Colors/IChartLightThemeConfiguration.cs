/*
 * Light theme chart color configuration contract that declares no members of its own.
 */
namespace Mobile.ViewModels.Chart.Colors
{
    public interface IChartLightThemeConfiguration : IChartColorConfiguration
    {
    }
}
