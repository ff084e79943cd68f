/*
 * Shared contract for every chart panel, main or indicator. It exposes the chart and panel
 * contexts, scale settings, child view models for crosshair, plot type, indicator lines, titles,
 * colours and period separators, and the panel's indicator instances. Callers drive it through
 * ChangePosition, the scale-to-fit methods and indicator add or remove. They listen to
 * PositionChangeRequested, ScaledToFit and RedrawRequired. Height is held as two percentages: one
 * from storage and one used while resizing.
 */
using System;
using System.ComponentModel;
using Mobile.Domain.Repositories.Collections;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Crosshair.Tool;
using Mobile.ViewModels.Chart.Options;
using Mobile.ViewModels.Chart.Panels.Indicators;
using Mobile.ViewModels.Chart.Panels.Title;

namespace Mobile.ViewModels.Chart.Panels
{
    public interface IPanelViewModel : IDisposable, INotifyPropertyChanged
    {
        IChartContext ChartContext { get; }
        IPanelContext PanelContext { get; }
        int ScalePrecision { get; }
        IChartOptionsViewModel ChartOptionsViewModel { get; }
        ISizeProvider SizeProvider { get; }
        /// <summary>
        /// ScaleMode is the only scale setting here with a setter; ScalePrecision is read-only.
        /// </summary>
        ScaleMode ScaleMode { get; set; }
        ICrosshairToolPanelViewModel CrosshairToolPanelViewModel { get; }
        IChartContextViewModel ChartContextViewModel { get; }
        IPlotTypeViewModel PlotTypeViewModel { get; }
        IIndicatorLineCollectionViewModel IndicatorLineCollectionViewModel { get; }
        IPanelTitleCollectionViewModel TitleCollectionViewModel { get; }
        Colors.IChartColorsForUIThreadViewModel ColorsViewModel { get; }
        IIsPeriodSeparatorsVisibleViewModel IsPeriodSeparatorsVisibleViewModel { get; }
        /// <summary>
        /// The stored percentage is written through SetHeightPercentageFromStorage. The resizing
        /// one is written through TrySetHeightPercentageDuringResizing, whose bool result reports
        /// whether the value was taken.
        /// </summary>
        decimal HeightPercentageFromStorage { get; }
        decimal HeightPercentageDuringResizing { get; }
        bool IsPanelResizingInProgress { get; set; }
        /// <summary>
        /// Indicators are added and removed by passing UIThreadIndicatorSettings, not the instances
        /// listed here.
        /// </summary>
        IRepositoryItems<IUIThreadIndicatorInstance> IndicatorInstances { get; }
        bool ChartHasIndicatorPanelsToDraw { get; }
        void AddIndicator(AlgoModel.Indicators.Settings.UIThreadIndicatorSettings indicatorSettings);

        /// <summary>
        /// Changes position on chart: scroll and/or zoom
        /// </summary>
        bool ChangePosition(ChartXCoordinate desiredXCoordinate, CoercionMode coercionMode);
        /// <summary>
        /// IPanelsCollectionViewModel declares an event of this same shape.
        /// </summary>
        event Action<ChartXCoordinateChangeArgs> PositionChangeRequested;
        void RemoveIndicator(AlgoModel.Indicators.Settings.UIThreadIndicatorSettings indicatorSettings);

        void ScaleToFit();

        void ScaleToFitIfNeeded();
        event Action ScaledToFit;
        IYTransformation GetYTransformationForScaleToFit();
        double[] GetHorizontalLines();

        /// <summary>
        /// RedrawRequired carries no arguments, so listeners learn nothing about what changed.
        /// </summary>
        event Action RedrawRequired;
        void SetHeightPercentageFromStorage(decimal heightPercentage);
        bool TrySetHeightPercentageDuringResizing(decimal heightPercentage);
    }
}
