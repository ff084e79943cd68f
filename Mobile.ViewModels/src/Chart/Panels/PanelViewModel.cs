/*
 * Base view model for one chart panel. The constructor builds the panel's own collaborators from
 * factories, in dependency order. It then subscribes to chart-context, data, indicator, size and
 * scale-precision events. Those events become auto-rescaling through ScaleToFit and redraw
 * notifications through RedrawRequired. Panel heights are clamped so that all panels together
 * still fill the chart. Horizontal grid lines are cached until the Y transformation changes.
 * Subclasses supply the scale-to-fit transformation and how a stored height is applied, and
 * Dispose detaches every constructor subscription.
 */
using Mobile.Domain.Repositories.Collections;
using System;
using System.Linq;
using Core.Container;
using Core.Tools.Extensions;
using Core.Tools.Performance;
using Mobile.AlgoModel.DataManager;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Context.ViewPort;
using Mobile.ViewModels.Chart.Crosshair;
using Mobile.ViewModels.Chart.Crosshair.Tool;
using Mobile.ViewModels.Chart.Crosshair.Tool.Formatter;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.Options;
using Mobile.ViewModels.Chart.Panels.Indicators;
using Mobile.ViewModels.Chart.Panels.ScalePrecision;
using Mobile.ViewModels.Chart.Panels.Title;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Chart.Panels
{
    public abstract class PanelViewModel : ViewModel, IPanelViewModel
        , IPriceTransformationChangedListener
        , IDateTimeTransformationChangedListener
    {
        #region Fields
        /// <summary>
        /// Bounds for a panel's height as a fraction of the whole chart, applied first by
        /// CalculateHeightPercentageValidValue.
        /// </summary>
        public const decimal MinHeightPercentage = 0.18m;
        public const decimal MaxHeightPercentage = 0.73m;

        private readonly IDimensions _dimensions;
        private readonly IScalePrecisionValueSource _scalePrecisionValueSource;
        private decimal _heightPercentageDuringResizing;
        private decimal _heightPercentageFromStorage;
        /// <summary>
        /// Cached grid-line prices; null means GetHorizontalLines recomputes them, and
        /// OnYTransformationChanged resets it to null.
        /// </summary>
        private double[] _horizontalLines;
        private bool _isPanelResizingInProgress;
        private ScaleMode _scaleMode;
        /// <summary>
        /// Created by the constructor and owned by this panel; Dispose disposes it.
        /// </summary>
        protected readonly IUIThreadIndicatorInstanceRepository UIThreadIndicatorInstanceRepository;

        #endregion

        #region Properties

        public IIsPeriodSeparatorsVisibleViewModel IsPeriodSeparatorsVisibleViewModel { get; }

        public decimal HeightPercentageFromStorage
        {
            get => _heightPercentageFromStorage;

            protected set
            {
                if (value == _heightPercentageFromStorage)
                    return;

                _heightPercentageFromStorage = value;
                RaisePropertyChanged(nameof(HeightPercentageFromStorage));
            }
        }


        /// <summary>
        /// The setter ignores every change unless the chart is full screen with at least one
        /// indicator group, so outside that case the value stays as it was.
        /// </summary>
        public decimal HeightPercentageDuringResizing
        {
            get => _heightPercentageDuringResizing;

            protected set
            {
                if (!ChartHasIndicatorPanelsToDraw || value == _heightPercentageDuringResizing)
                    return;

                _heightPercentageDuringResizing = value;
                RaisePropertyChanged(nameof(HeightPercentageDuringResizing));
            }
        }

        /// <summary>
        /// Starting a resize seeds the live resizing height from the stored height, so a drag
        /// starts from the current size; ending a resize does not copy the value back.
        /// </summary>
        public bool IsPanelResizingInProgress
        {
            get => _isPanelResizingInProgress;

            set
            {
                if (_isPanelResizingInProgress == value)
                    return;

                _isPanelResizingInProgress = value;
                RaisePropertyChanged(nameof(IsPanelResizingInProgress));

                if (value)
                    HeightPercentageDuringResizing = HeightPercentageFromStorage;
            }
        }

        public IChartColorsForUIThreadViewModel ColorsViewModel { get; }

        public IPanelTitleCollectionViewModel TitleCollectionViewModel { get; }


        public IIndicatorLineCollectionViewModel IndicatorLineCollectionViewModel { get; }

        public IPlotTypeViewModel PlotTypeViewModel { get; }

        public event Action RedrawRequired;

        public IChartContextViewModel ChartContextViewModel { get; }

        public ICrosshairToolPanelViewModel CrosshairToolPanelViewModel { get; }

        /// <summary>
        /// Set to AutoRescale by ScaleToFit and read by IsNeedToScale; changing it raises no
        /// property notification.
        /// </summary>
        public ScaleMode ScaleMode
        {
            get => _scaleMode;

            set
            {
                if (_scaleMode == value)
                    return;

                _scaleMode = value;
            }
        }

        public IChartOptionsViewModel ChartOptionsViewModel { get; }

        public int ScalePrecision => _scalePrecisionValueSource.Value;

        public IRepositoryItems<IUIThreadIndicatorInstance> IndicatorInstances =>
            UIThreadIndicatorInstanceRepository.Instances;

        /// <summary>
        /// Lines are generated on the first call after the cache was cleared and reused until the Y
        /// transformation changes.
        /// </summary>
        public double[] GetHorizontalLines()
        {
            using (SystemTrace.Measure())
            {
                return _horizontalLines ?? (_horizontalLines = GenerateHorizontalLines());
            }
        }

        /// <summary>
        /// Change notification for this property comes from OnIndicatorsChanged when the indicator
        /// group collection changes.
        /// </summary>
        public bool ChartHasIndicatorPanelsToDraw => ChartSize.FullScreen == ChartContext.ChartSize &&
                                                     ChartContext.UIThreadIndicatorService.IndicatorGroups.Count > 0;

        #endregion

        #region Ctor
        /// <summary>
        /// Construction order matters: the scale precision source needs the repository, the panel
        /// context needs the precision source, and the crosshair tool and title collection need the
        /// panel context. Event subscriptions come last, once every member they touch exists.
        /// </summary>
        protected PanelViewModel(IChartContext chartContext,
                              IDimensions dimensions,
                              IPanelContextFactory panelContextFactory,
                              IFactory<IThreadSafeChartContext, IPlotTypeViewModel> plotTypeViewModelFactory,
                              IFactory<ISizeProvider> sizeProviderFactory,
                              IFactory<IChartContext, IChartOptionsViewModel> chartOptionsViewModelFactory,
                              ICrosshairPanelViewModelFactory crosshairPanelViewModelFactory,
                              ICrosshairToolPanelViewModelFactory crosshairToolPanelViewModelFactory,
                              IPanelTitleCollectionViewModelShortFactory panelTitleCollectionViewModelShortFactory,
                              IFactory<IChartContext, IChartContextViewModel> chartContextViewModelFactory,
                              IFactory<IUIThreadIndicatorInstanceRepository> uiThreadIndicatorInstanceRepositoryFactory,
                              IFactory<IUIThreadIndicatorInstanceRepository, IIndicatorLineCollectionViewModel>
                                  indicatorLineCollectionViewModelFactory,
                              Func<IUIThreadIndicatorInstanceRepository, IChartContext, IScalePrecisionValueSource>
                                  scalePrecisionValueSourceFactory,
                              IPriceDistanceFormatter priceDistanceFormatter,
                              IPriceDistanceFormatterFactory priceDistanceFormatterFactory,
                              IFactory<IChartContext, IIsPeriodSeparatorsVisibleViewModel>
                                  isPeriodSeparatorsVisibleViewModelFactory)
        {
            _dimensions = dimensions;
            ChartContext = chartContext;
            ChartOptionsViewModel = chartOptionsViewModelFactory.Create(ChartContext);
            SizeProvider = sizeProviderFactory.Create();
            UIThreadIndicatorInstanceRepository = uiThreadIndicatorInstanceRepositoryFactory.Create();
            _scalePrecisionValueSource = scalePrecisionValueSourceFactory(UIThreadIndicatorInstanceRepository,
                ChartContext);
            PanelContext = panelContextFactory.Create(chartContext, _scalePrecisionValueSource);

            // When no formatter is passed in, one is built from the scale precision source, so
            // distances follow the panel's current precision.
            if (priceDistanceFormatter == null)
            {
                priceDistanceFormatter =
                    priceDistanceFormatterFactory.CreateFromScalePrecision(_scalePrecisionValueSource);
            }

            CrosshairToolPanelViewModel =
                crosshairToolPanelViewModelFactory.Create(PanelContext,
                    crosshairPanelViewModelFactory,
                    priceDistanceFormatter);
            ChartContextViewModel = chartContextViewModelFactory.Create(ChartContext);

            PlotTypeViewModel = plotTypeViewModelFactory.Create(ChartContext.ThreadSafeChartContext);
            IndicatorLineCollectionViewModel = indicatorLineCollectionViewModelFactory.Create(UIThreadIndicatorInstanceRepository);

            TitleCollectionViewModel = panelTitleCollectionViewModelShortFactory.Create(PanelContext,
                UIThreadIndicatorInstanceRepository);

            ChartContext.ViewPort.SizeChanged += OnSizeChanged;
            ChartContext.ViewPort.Changed += OnViewPortChanged;
            ChartContext.UIThreadDataManager.SingleItemChanged += TryScaleToFitAndRedraw;
            ChartContext.UIThreadDataManager.AllDataSeriesChanged += TryScaleToFitAndRedraw;
            ChartContext.DateTimeTransformationChangedEvent.AddListener(this, true);
            ChartContext.UIThreadIndicatorService.IndicatorGroups.Changed += OnIndicatorsChanged;
            PanelContext.PriceTransformationChangedEvent.AddListener(this, true);
            SizeProvider.SizeChanged += OnVerticalSizeChanged;
            _scalePrecisionValueSource.Invalidated += OnScalePrecisionChanged;
            UIThreadIndicatorInstanceRepository.IndicatorAllValuesChanged += TryScaleToFitAndRedraw;
            ColorsViewModel = chartContext.ColorsViewModel;
            IsPeriodSeparatorsVisibleViewModel = isPeriodSeparatorsVisibleViewModelFactory.Create(ChartContext);
        }
        #endregion

        public void OnDateTimeTransformationChanged()
        {
            RaiseRedrawRequired();
        }

        public abstract IYTransformation GetYTransformationForScaleToFit();

        /// <summary>
        /// Clamps the stored height with the same rules used while resizing, then hands the result
        /// to the subclass.
        /// </summary>
        public void SetHeightPercentageFromStorage(decimal heightPercentage)
        {
            var value = CalculateHeightPercentageValidValue(heightPercentage);
            InternalSetHeightPercentage(value);
        }

        protected abstract void InternalSetHeightPercentage(decimal heightPercentage);

        /// <summary>
        /// Returns true only when the requested value passed validation unchanged, e.g. a request
        /// of 0.1 is raised to 0.18 and returns false. The return value reflects validation alone,
        /// even when the setter ignores the value because no indicator panels are drawn.
        /// </summary>
        public bool TrySetHeightPercentageDuringResizing(decimal heightPercentage)
        {
            var value = CalculateHeightPercentageValidValue(heightPercentage);
            HeightPercentageDuringResizing = value;
            return value == heightPercentage;
        }

        public IPanelContext PanelContext { get; }

        public void RemoveIndicator(UIThreadIndicatorSettings indicatorSettings)
        {
            UIThreadIndicatorInstanceRepository.RemoveIndicator(indicatorSettings);
        }

        public ISizeProvider SizeProvider { get; }

        #region Scrolling/Zooming

        /// <summary>
        /// Applies the subclass's fitted transformation, switches to AutoRescale and raises
        /// ScaledToFit, which the owning collection uses to rescale the other panels.
        /// </summary>
        public void ScaleToFit()
        {
            using (SystemTrace.Measure())
            {
                var transformation = GetYTransformationForScaleToFit();
                PanelContext.YTransformation = transformation;
                ScaleMode = ScaleMode.AutoRescale;
                ScaledToFit.Raise();
            }
        }

        public event Action ScaledToFit;

        public IChartContext ChartContext { get; }

        public void AddIndicator(UIThreadIndicatorSettings indicatorSettings)
        {
            UIThreadIndicatorInstanceRepository.AddIndicator(indicatorSettings, PanelContext);
        }

        /// <summary>
        /// Returns false, with no event, when the viewport refuses the coordinate. Otherwise the
        /// move is only requested through PositionChangeRequested, so true means the request was
        /// sent, not that the position changed.
        /// </summary>
        public bool ChangePosition(ChartXCoordinate desiredXCoordinate, CoercionMode coercionMode)
        {
            if (!ChartContext.ViewPort.IsMovingToXCoordinateAllowed(desiredXCoordinate))
                return false;

            using (SystemTrace.Measure())
            {
                PositionChangeRequested.Raise(new ChartXCoordinateChangeArgs(desiredXCoordinate, coercionMode));
            }

            return true;
        }

        public event Action<ChartXCoordinateChangeArgs> PositionChangeRequested;

        /// <summary>
        /// Rescales only when IsNeedToScale allows, so a panel that is not in AutoRescale mode
        /// keeps its current vertical scale.
        /// </summary>
        public void ScaleToFitIfNeeded()
        {
            using (SystemTrace.Measure())
            {
                if (IsNeedToScale())
                    ScaleToFit();
            }
        }
        #endregion

        /// <summary>
        /// The cache is cleared before the redraw is raised so that the redraw sees grid lines for
        /// the new transformation.
        /// </summary>
        public virtual void OnYTransformationChanged()
        {
            using (SystemTrace.Measure())
            {
                _horizontalLines = null;
                RaiseRedrawRequired();
            }
        }

        #region EventHandlers
        private void OnIndicatorsChanged()
        {
            RaisePropertyChanged(nameof(ChartHasIndicatorPanelsToDraw));
        }

        /// <summary>
        /// Clamps to [0.18, 0.73], then checks the chart total: the current total of all panels,
        /// minus this panel's stored height, plus the candidate. If that falls below 1, the
        /// candidate is raised to make it exactly 1. Example: main 0.5, groups 0.2 and 0.3 (total
        /// 1.0), this panel stored at 0.3, request 0.2 gives 0.9 &lt; 1, so the result is 1 − 1.0 +
        /// 0.3 = 0.3. Only shrinking is limited by the total.
        /// </summary>
        decimal CalculateHeightPercentageValidValue(decimal requestedHeightPercentage)
        {
            decimal result;

            if (requestedHeightPercentage < MinHeightPercentage)
                result = MinHeightPercentage;
            else if (requestedHeightPercentage > MaxHeightPercentage)
                result = MaxHeightPercentage;
            else
                result = requestedHeightPercentage;

            var totalHeightPercentage =
                ChartContext.UIThreadIndicatorService.MainPanelHeightPercentage +
                ChartContext.UIThreadIndicatorService.IndicatorGroups.Sum(g => g.HeightPercentage);

            if (totalHeightPercentage - HeightPercentageFromStorage + result < 1)
                result = 1 - totalHeightPercentage + HeightPercentageFromStorage;

            return result;
        }

        /// <summary>
        /// Subclasses may widen the condition under which data, viewport or sibling changes trigger
        /// a rescale.
        /// </summary>
        protected virtual bool IsNeedToScale() => ScaleMode == ScaleMode.AutoRescale;

        private void OnScalePrecisionChanged() => RaisePropertyChanged(nameof(ScalePrecision));

        /// <summary>
        /// Adapter so the single-item data event can share the parameterless handler.
        /// </summary>
        private void TryScaleToFitAndRedraw(SingleItemChangedEventArgs a) => TryScaleToFitAndRedraw();

        /// <summary>
        /// Rescaling comes before the redraw so the redraw uses the fitted transformation.
        /// </summary>
        private void TryScaleToFitAndRedraw()
        {
            ScaleToFitIfNeeded();
            RaiseRedrawRequired();
        }

        /// <summary>
        /// A viewport size change always rescales, whatever the ScaleMode.
        /// </summary>
        private void OnSizeChanged() => ScaleToFit();

        private void OnVerticalSizeChanged(SizeChangeType sizeChangeType)
        {
            // Only the horizontal case is skipped; every other change type rescales the panel.
            if (sizeChangeType == SizeChangeType.Horizontal)
                return;

            ScaleToFit();
        }

        private void RaiseRedrawRequired()
        {
            using (SystemTrace.Measure())
            {
                RedrawRequired.Raise();
            }
        }

        /// <summary>
        /// The first argument is the price span covered by one vertical grid step, measured from
        /// pixel 0. The upper and lower prices come from the panel's top and bottom pixels, and the
        /// scale precision is passed along with them.
        /// </summary>
        private double[] GenerateHorizontalLines()
        {
            using (SystemTrace.Measure())
            {
                var extent = _dimensions.VerticalGridStep;

                var yTransformation = PanelContext.YTransformation;

                return NiceDigitsGenerator.GetLines(yTransformation.GetPriceByPixel(0) -
                                                    yTransformation.GetPriceByPixel(extent),
                    yTransformation.GetPriceByPixel(SizeProvider.HeightInPixels), //upper price
                    yTransformation.GetPriceByPixel(0), //lower price
                    ScalePrecision);
            }
        }

        /// <summary>
        /// Any viewport field change goes through the same rescale-then-redraw path as a data
        /// change.
        /// </summary>
        private void OnViewPortChanged(ViewPortFields viewPortFields)
        {
            TryScaleToFitAndRedraw();
        }
        #endregion

        #region Dispose

        /// <summary>
        /// Detaches every handler and listener attached in the constructor and disposes the objects
        /// the constructor created. ColorsViewModel comes from the chart context and is not
        /// disposed here.
        /// </summary>
        public virtual void Dispose()
        {
            PlotTypeViewModel.Dispose();
            ChartContextViewModel.Dispose();
            CrosshairToolPanelViewModel.Dispose();
            ChartContext.UIThreadIndicatorService.IndicatorGroups.Changed -= OnIndicatorsChanged;
            ChartContext.UIThreadDataManager.SingleItemChanged -= TryScaleToFitAndRedraw;
            ChartContext.UIThreadDataManager.AllDataSeriesChanged -= TryScaleToFitAndRedraw;
            PanelContext.PriceTransformationChangedEvent.RemoveListener(this);
            ChartContext.ViewPort.SizeChanged -= OnSizeChanged;
            SizeProvider.SizeChanged -= OnVerticalSizeChanged;
            _scalePrecisionValueSource.Invalidated -= OnScalePrecisionChanged;
            ChartContext.DateTimeTransformationChangedEvent.RemoveListener(this);
            ChartContext.ViewPort.Changed -= OnViewPortChanged;
            UIThreadIndicatorInstanceRepository.IndicatorAllValuesChanged -= TryScaleToFitAndRedraw;
            ChartOptionsViewModel.Dispose();
            _scalePrecisionValueSource.Dispose();
            UIThreadIndicatorInstanceRepository.Dispose();
            IndicatorLineCollectionViewModel.Dispose();
            TitleCollectionViewModel.Dispose();
            IsPeriodSeparatorsVisibleViewModel.Dispose();
        }

        #endregion
    }
}
