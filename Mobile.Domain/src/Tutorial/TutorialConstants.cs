using Mobile.Domain.ChartFrames;
using Mobile.Domain.TrendBars;

namespace Mobile.Domain.Tutorial
{
    public static class TutorialConstants
    {
        /// <summary>The chart the tutorial reads the latest price direction from.</summary>
        public static readonly ChartFramePeriod ChartFramePeriodForTutorial = new StandardTimeFramePeriod(TimeFrame.Minute);
    }
}
