/*
 * Supplies the fixed names that tag performance log entries, one for each measured moment: spot
 * event arrival, navigation, view and fragment creation, button enablement changes and
 * busy-indicator lifecycle steps. Each name is built from the class name and the field name, so
 * renaming a field changes the text written to the log.
 */
using JetBrains.Annotations;

namespace Mobile.ViewModels.TestTools.Performance
{
    /// <summary>
    /// The JetBrains attribute tells the IDE's analysis that the type counts as used even where no
    /// direct reference is found.
    /// </summary>
    [UsedImplicitly]
    public static class PerformanceLogMark
    {
        /// <summary>
        /// Every value has the shape "PerformanceLogMark.&lt;field&gt;"; for example, this one is
        /// "PerformanceLogMark.SpotEventReceived". They are readonly fields computed when the class
        /// initializes, not constants.
        /// </summary>
        public static readonly string SpotEventReceived                     = $"{nameof(PerformanceLogMark)}.{nameof(SpotEventReceived)}";
        public static readonly string WatchlistItemGreyedSymbolsCardAppeared = $"{nameof(PerformanceLogMark)}.{nameof(WatchlistItemGreyedSymbolsCardAppeared)}";
        public static readonly string MainContainerBuild                    = $"{nameof(PerformanceLogMark)}.{nameof(MainContainerBuild)}";
        public static readonly string UIThreadLoadingRate                   = $"{nameof(PerformanceLogMark)}.{nameof(UIThreadLoadingRate)}";
        public static readonly string NavigationStarted                     = $"{nameof(PerformanceLogMark)}.{nameof(NavigationStarted)}";
        public static readonly string ViewStartedCreation                   = $"{nameof(PerformanceLogMark)}.{nameof(ViewStartedCreation)}";
        public static readonly string PageViewModelLoaded                   = $"{nameof(PerformanceLogMark)}.{nameof(PageViewModelLoaded)}";
        public static readonly string ViewCreated                           = $"{nameof(PerformanceLogMark)}.{nameof(ViewCreated)}";
        public static readonly string FragmentInflated                      = $"{nameof(PerformanceLogMark)}.{nameof(FragmentInflated)}";
        public static readonly string TabbedFragmentLayoutInflated          = $"{nameof(PerformanceLogMark)}.{nameof(TabbedFragmentLayoutInflated)}";
        public static readonly string CustomViewLoaded                      = $"{nameof(PerformanceLogMark)}.{nameof(CustomViewLoaded)}";

        /// <summary>
        /// This second group covers marks for single controls: button enablement, an order
        /// appearing in the orders list, and each busy-indicator step from creation through attach,
        /// show, hide and detach to destruction.
        /// </summary>
        public static readonly string ButtonEnabilityChanged        = $"{nameof(PerformanceLogMark)}.{nameof(ButtonEnabilityChanged)}";
        public static readonly string OrderShownInOrdersList        = $"{nameof(PerformanceLogMark)}.{nameof(OrderShownInOrdersList)}";
        public static readonly string BusyIndicatorDestroyed        = $"{nameof(PerformanceLogMark)}.{nameof(BusyIndicatorDestroyed)}";
        public static readonly string BusyIndicatorHidden           = $"{nameof(PerformanceLogMark)}.{nameof(BusyIndicatorHidden)}";
        public static readonly string BusyIndicatorCreated          = $"{nameof(PerformanceLogMark)}.{nameof(BusyIndicatorCreated)}";
        public static readonly string BusyIndicatorAttached         = $"{nameof(PerformanceLogMark)}.{nameof(BusyIndicatorAttached)}";
        public static readonly string BusyIndicatorDetached         = $"{nameof(PerformanceLogMark)}.{nameof(BusyIndicatorDetached)}";
        public static readonly string BusyIndicatorShown            = $"{nameof(PerformanceLogMark)}.{nameof(BusyIndicatorShown)}";
    }
}
