/*
 * Describes a single tutorial slide: a title, a subtitle and the Lottie animation file name, all
 * fixed at construction. The tab-related members required by the interface always return an empty
 * string or an empty collection.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    public sealed class ChartTutorialSlideViewModel : ViewModel, IChartTutorialSlideViewModel
    {
        /// <summary>
        /// A slide has no analytics screen id, info message or toolbar items, so these members stay
        /// empty and never change.
        /// </summary>
        public string AnalyticScreenId { get; } = "";
        public string TabInfoMessage { get; } = "";
        public IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; } = [];

        public ChartTutorialSlideViewModel(string title, string subtitle, string lottieAnimationFileName)
        {
            Title = title;
            Subtitle = subtitle;
            LottieFileName = lottieAnimationFileName;
        }

        public string Title { get; }
        public string Subtitle { get; }
        public string LottieFileName { get; }
    }
}
