/*
 * Builds the fixed, ordered list of chart tutorial slides, each pairing a localized title and body
 * text with an animation resource file name. Create makes a fresh list on every call and checks
 * its length against TotalItemsCount before returning it, so the constant and the list must be
 * changed together.
 */
using System.Collections.Generic;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Chart.FullScreenChart;

/// <summary>
/// Registered as one shared instance behind IChartTutorialSlideViewModelListFactory; the only field
/// is the static count, and every Create call builds new slide objects.
/// </summary>
[Export(
    InstanceKind.Singleton,
    new[] { typeof(IChartTutorialSlideViewModelListFactory) })]
public sealed class ChartTutorialSlideViewModelListFactory : IChartTutorialSlideViewModelListFactory
{
    // Expected slide count: Create throws if the list it builds has another length, so adding or
    // removing a slide without updating this value makes every Create call fail.
    public static readonly int TotalItemsCount = 12;

    public List<ITabViewModel> Create()
    {
        // The order here is the order the user sees: ChartTutorialViewModel selects the first
        // element at start and treats the last one as the final page, where Next becomes Done.
        List<ITabViewModel> createdCollection = new()
        {
            new ChartTutorialSlideViewModel(
                MobileStrings.YourFavoriteTimeframesPeriods,
                MobileStrings.ShortlyTapOnChartPeriodButtonToQuicklySwitchBetweenYourFavorites,
                "chart_tutorial_step0.json"),
            new ChartTutorialSlideViewModel(
                MobileStrings.AllChartPeriods,
                MobileStrings.TapAndHoldChartPeriodButtonToChooseTimeframeTickRenkoOrRangePeriodFromTheFullListOfOptionsAndCustomizeTheListOfYourFavorites,
                "chart_tutorial_step1.json"),
            new ChartTutorialSlideViewModel(
                MobileStrings.ChartRenderingType,
                MobileStrings.SelectChartRenderingTypeFromCandlesBarsLineDotsOrAreaForPreferredVisualization,
                "chart_tutorial_step2.json"),
            new ChartTutorialSlideViewModel(
                MobileStrings.AddIndicators,
                MobileStrings.ShortlyTapOnIndicatorsButtonToAddIndicatorsFromTheListOfRecentlyUsedOrFindThemByName,
                "chart_tutorial_step3.json"),
            new ChartTutorialSlideViewModel(
                MobileStrings.EditIndicators,
                MobileStrings.TapAndHoldIndicatorsButtonToAdjustAddedIndicators,
                "chart_tutorial_step4.json"),
            new ChartTutorialSlideViewModel(
                MobileStrings.ChartQuickTrade,
                MobileStrings.ShortlyTapOnNewOrderButtonToOpenAPositionOrPlaceAPendingOrderUsingTheQuickTradePanel,
                "chart_tutorial_step5_1.json"),
            new ChartTutorialSlideViewModel(
                MobileStrings.AdvancedNewOrder,
                MobileStrings.TapAndHoldOnOrderTypeToAdjustAPendingOrderAllYourSettingsWillBeAppliedUponOrderPlacementFromTheChart,
                "chart_tutorial_step6_1.json"),
            new ChartTutorialSlideViewModel(
                MobileStrings.AddDrawings,
                MobileStrings.ShortlyTapOnDrawingsButtonToQuicklyAddANewDrawingToTheChart,
                "chart_tutorial_step7.json"),
            new ChartTutorialSlideViewModel(
                MobileStrings.EditDrawings,
                MobileStrings.TapAndHoldDrawingsButtonToCustomizeAddedDrawings,
                "chart_tutorial_step8.json"),
            new ChartTutorialSlideViewModel(
                MobileStrings.ChartSettings,
                MobileStrings.QuickAccessToSettingsToMakeYourChartTradingMostConvenient,
                "chart_tutorial_step9.json"),
            new ChartTutorialSlideViewModel(
                MobileStrings.ChartScrollTutorialTitle,
                MobileStrings.ChartScrollTutorialText,
                "chart_tutorial_step10.json"),
            new ChartTutorialSlideViewModel(
                MobileStrings.ChartPanelResizingTutorialTitle,
                MobileStrings.ChartPanelResizingTutorialText,
                "chart_tutorial_step11.json")
        };

        // Keeps the constant in step with the list: 12 entries against TotalItemsCount 12 passes,
        // but adding a thirteenth slide without changing the constant throws here.
        if (TotalItemsCount != createdCollection.Count)
        {
            throw new System.InvalidOperationException("predefined slides count was changed");
        }

        return createdCollection;
    }
}
