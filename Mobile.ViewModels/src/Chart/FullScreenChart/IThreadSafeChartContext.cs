using Core.Container.Dependency;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Chart;
using Mobile.Domain.Chart.JsonObjects;
using Mobile.Domain.Context;
using Mobile.Domain.Instrumentation;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    /// <summary>
    /// State shared by the sheets and panels through thread-safe contexts so both threads read one
    /// value.
    /// </summary>
    public interface IThreadSafeChartContext
    {
        /// <summary>
        /// Выбранный лист
        /// </summary>
        IThreadSafeContext<ChartSheetKind?> SelectedSheetContext { get; }

        /// <summary>
        /// Выбранная панель инструментов
        /// </summary>
        IThreadSafeContext<SelectedToolsPanel> SelectedToolsPanelContext { get; }

        /// <summary>
        /// Выбранный рисунок
        /// </summary>
        IThreadSafeContext<string> SelectedDrawingIdContext { get; }

        /// <summary>
        /// Тип представления графика
        /// </summary>
        IThreadSafeContext<ChartPlotType> ChartPlotTypeContext { get; }

        /// <summary>
        /// Разрешена ли снятие выделенных рисунка либо индикатора через долгий тап
        /// </summary>
        IThreadSafeContext<bool> AllowDeselectionContext { get; }

        /// <summary>
        /// Контекст выбранного элемента с возможностью перетаскивания по вертикали. Например, уровень индикатора или рисунка
        /// </summary>
        IThreadSafeNullableContext<IDomainObjectWithId> SelectedPriceScrollableItemContext { get; }

        /// <summary>
        /// Состояние какрстика
        /// </summary>
        IThreadSafeContext<CrosshairState> CrosshairContext { get; }

        /// <summary>
        /// Контекст текущей активной опции
        /// </summary>
        IThreadSafeContext<ChartOption> ChartOptionContext { get; }

        #region Options

        IThreadSafeContext<bool> ChartAskOptionContext { get; }
        IThreadSafeContext<bool> ChartBidOptionContext { get; }
        IThreadSafeContext<bool> ChartOrdersOptionContext { get; }
        IThreadSafeContext<bool> ChartPositionsOptionContext { get; }
        IThreadSafeContext<bool> ChartPriceAlertsOptionContext { get; }
        IThreadSafeContext<bool> ChartTargetsOptionContext { get; }
        IThreadSafeContext<bool> ChartTickVolumeOptionContext { get; }
        
        IThreadSafeContext<bool> ChartPeriodSeparatorsOptionContext { get; }
        IThreadSafeContext<bool> ChartGridOptionContext { get; }
        IThreadSafeContext<bool> ChartIndicatorTitlesOptionContext { get; }
        IThreadSafeContext<bool> ChartPinMainChartOptionContext { get; }
        #endregion
        
        /// <summary>
        /// Price per pixel on the main panel, used to turn vertical drags into price changes.
        /// </summary>
        IThreadSafeContext<double> MainPanelPixelPriceContext { get; }
    }
}
