/*
 * One tutorial tab, with a subtitle and the name of its Lottie animation file.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    public interface IChartTutorialSlideViewModel : ITabViewModel
    {
        string Subtitle { get; }
        string LottieFileName { get; }
    }
}
