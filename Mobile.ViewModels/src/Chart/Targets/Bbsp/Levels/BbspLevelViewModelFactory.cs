/*
 * Creates BbspLevelViewModel instances, converting the decimal prices to double and passing the
 * shared pips formatter. The sheet a level opens depends on the target. When the data has a
 * direction, the level opens the long/short action sheet; otherwise it opens the neutral one.
 * Generic levels made through CreateLevel, such as the pivot, open the neutral sheet whatever the
 * target.
 */
using Core.Container.Attributes;
using Mobile.Domain.Trading.Signals.Bbsp;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.Services;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.Levels
{
    /// <summary>
    /// Levels of a long or short target open the long/short sheet; the others open the neutral one.
    /// </summary>
    [Export(typeof(IBbspLevelViewModelFactory))]
    public class BbspLevelViewModelFactory : IBbspLevelViewModelFactory
    {
        private readonly IPipsFormatService _pipsFormatService;

        public BbspLevelViewModelFactory(IPipsFormatService pipsFormatService)
        {
            _pipsFormatService = pipsFormatService;
        }

        public IBbspLevelViewModel CreateTargetLevel(IPanelContext panelContext, bool isRising, decimal price, IBbspTarget target)
        {
            // The title is fixed as "Target"; the sheet kind follows from the target's direction.
            return new BbspLevelViewModel(panelContext, BbspLevelType.Target, (double)price, "Target", GetSheetKind(target), _pipsFormatService);
        }

        public IBbspLevelViewModel CreatePrimaryResistLevel(IPanelContext panelContext, IBbspTarget target, decimal price, string title)
        {
            return new BbspLevelViewModel(panelContext, BbspLevelType.PrimaryResist, (double)price, title, GetSheetKind(target), _pipsFormatService);
        }

        public IBbspLevelViewModel CreateLevel(IPanelContext panelContext, BbspLevelType levelType, decimal price, string title)
        {
            // No target is passed in, so these levels open the neutral action sheet.
            return new BbspLevelViewModel(panelContext, levelType, (double)price, title, ChartSheetKind.BbspNeutralTargetActionSheet, _pipsFormatService);
        }

        private static ChartSheetKind GetSheetKind(IBbspTarget target)
        {
            // A null target, null data or null direction all give the neutral sheet.
            return target?.Data?.IsRising != null ? ChartSheetKind.BbspLongShortTargetActionSheet : ChartSheetKind.BbspNeutralTargetActionSheet;
        }
    }
}
