/*
 * View model for the drawings sheet: it switches between tool groups and adds the chosen drawing
 * to the current symbol. Five group commands set a thread-safe selected group that starts at
 * Lines. Each add command calls AddDrawing with one fixed DrawingType. AddDrawing clears the
 * shared selected sheet and asks ShowDrawingsLimitService whether a limit dialog was shown. If no
 * dialog was shown, it adds the drawing to the main-thread repository under the current symbol's
 * name and then tracks a ToolAppliedEvent. Dispose releases the group field and every command.
 */
using System;
using System.Threading.Tasks;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Drawings;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Context;
using Mobile.ViewModels.Services.Dialogs;
using Core.Binding.Core;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    public sealed class ChartDrawingsSheetViewModel : ViewModel, IChartDrawingsSheetViewModel
    {
        private readonly IAnalyticService _analyticService;
        private readonly IDialogService _dialogService;
        private readonly IMainThreadDrawingRepository _drawingRepository;
        /// <summary>
        /// Backing store for SelectedDrawingGroup. It is created in the constructor with this view
        /// model as owner and disposed in Dispose.
        /// </summary>
        private readonly IMobileThreadSafeField<SelectedDrawingGroup> _selectedDrawingGroup;
        private readonly IThreadSafeChartContext _threadSafeChartContext;
        private readonly ISymbolContext _symbolContext;
        private readonly IChartFramePeriodContext _chartFramePeriodContext;

        public ChartDrawingsSheetViewModel(
            IThreadSafeChartContext threadSafeChartContext,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory,
            IMainThreadDrawingRepository drawingRepository,
            IChartFramePeriodContext chartFramePeriodContext,
            ISymbolContext symbolContext,
            IAnalyticService analyticService,
            IDialogService dialogService)
        {
            _threadSafeChartContext = threadSafeChartContext;
            _drawingRepository = drawingRepository;
            _chartFramePeriodContext = chartFramePeriodContext;
            _symbolContext = symbolContext;
            _analyticService = analyticService;
            _dialogService = dialogService;

            // Lines is the starting value, so the sheet opens on the lines group until one of the
            // group commands changes it.
            _selectedDrawingGroup = MobileThreadSafeFields.CreateMutable<SelectedDrawingGroup>(
                this,
                SelectedDrawingGroup.Lines);

            // The group commands only change which group is selected. They do not touch the
            // repository, the selected sheet or analytics.
            SelectLinesGroupCommand = mobileRelayCommandFactory.Create(
                () => SelectedDrawingGroup = SelectedDrawingGroup.Lines);
            SelectPriceAdvisorsGroupCommand = mobileRelayCommandFactory.Create(
                () => SelectedDrawingGroup = SelectedDrawingGroup.PriceAdvisors);
            SelectFiguresGroupCommand = mobileRelayCommandFactory.Create(
                () => SelectedDrawingGroup = SelectedDrawingGroup.Figures);
            SelectFibonacciGroupCommand = mobileRelayCommandFactory.Create(
                () => SelectedDrawingGroup = SelectedDrawingGroup.Fibonacci);
            SelectIconsGroupCommand = mobileRelayCommandFactory.Create(
                () => SelectedDrawingGroup = SelectedDrawingGroup.Icons);

            // Each add command binds one DrawingType to AddDrawing. Note that
            // AddFibonacciTimezonesCommand maps to DrawingType.FibonacciTimezone. A new tool needs
            // its command created here, a property below and a Dispose call.
            AddHorizontalLineCommand = asyncMobileRelayCommandFactory.Create(async () =>
                await AddDrawing(DrawingType.HorizontalLine));
            AddVerticalLineCommand = asyncMobileRelayCommandFactory.Create(async () =>
                await AddDrawing(DrawingType.VerticalLine));
            AddTrendLineCommand = asyncMobileRelayCommandFactory.Create(async () =>
                await AddDrawing(DrawingType.TrendLine));
            AddRayCommand = asyncMobileRelayCommandFactory.Create(async () =>
                await AddDrawing(DrawingType.Ray));
            AddFibonacciRetracementCommand = asyncMobileRelayCommandFactory.Create(async () =>
                await AddDrawing(DrawingType.FibonacciRetracement));
            AddFibonacciExpansionCommand = asyncMobileRelayCommandFactory.Create(async () =>
                await AddDrawing(DrawingType.FibonacciExpansion));
            AddEquidistantPriceChannelCommand = asyncMobileRelayCommandFactory.Create(async () =>
                await AddDrawing(DrawingType.EquidistantPriceChannel));
            AddRectangleCommand = asyncMobileRelayCommandFactory.Create(async () =>
                await AddDrawing(DrawingType.Rectangle));
            AddEllipseCommand = asyncMobileRelayCommandFactory.Create(async () =>
                await AddDrawing(DrawingType.Ellipse));
            AddArrowLineCommand = asyncMobileRelayCommandFactory.Create(async () =>
                await AddDrawing(DrawingType.ArrowLine));
            AddTriangleCommand = asyncMobileRelayCommandFactory.Create(async () =>
                await AddDrawing(DrawingType.Triangle));
            AddPitchforkAndrewsCommand = asyncMobileRelayCommandFactory.Create(async () =>
                await AddDrawing(DrawingType.PitchforkAndrews));
            AddPitchforkSchiffCommand = asyncMobileRelayCommandFactory.Create(async () =>
                await AddDrawing(DrawingType.PitchforkSchiff));
            AddPitchforkModifiedSchiffCommand = asyncMobileRelayCommandFactory.Create(async () =>
                await AddDrawing(DrawingType.PitchforkModifiedSchiff));
            AddFibonacciArcCommand = asyncMobileRelayCommandFactory.Create(async () =>
                await AddDrawing(DrawingType.FibonacciArc));
            AddFibonacciTimezonesCommand = asyncMobileRelayCommandFactory.Create(async () =>
                await AddDrawing(DrawingType.FibonacciTimezone));
            AddFibonacciFanCommand = asyncMobileRelayCommandFactory.Create(async () =>
                await AddDrawing(DrawingType.FibonacciFan));
            AddTextCommand = asyncMobileRelayCommandFactory.Create(async () =>
                await AddDrawing(DrawingType.Text));
        }

        /// <summary>
        /// Reads and writes go through the thread-safe field. The setter is private, so only the
        /// five group commands change the group from outside.
        /// </summary>
        public SelectedDrawingGroup SelectedDrawingGroup
        {
            get => _selectedDrawingGroup.Get();
            private set => _selectedDrawingGroup.Set(value);
        }

        /// <summary> Линии. </summary>
        public IMobileCommand SelectLinesGroupCommand { get; }

        /// <summary> Ценовые Советники. </summary>
        public IMobileCommand SelectPriceAdvisorsGroupCommand { get; }

        /// <summary> Фигуры. </summary>
        public IMobileCommand SelectFiguresGroupCommand { get; }

        /// <summary> Фибоначчи. </summary>
        public IMobileCommand SelectFibonacciGroupCommand { get; }

        /// <summary> Иконки. </summary>
        public IMobileCommand SelectIconsGroupCommand { get; }



        /// <summary> Горизонтальная линия. </summary>
        public IAsyncMobileCommand AddHorizontalLineCommand { get; }

        /// <summary> Вертикальная линия. </summary>
        public IAsyncMobileCommand AddVerticalLineCommand { get; }

        /// <summary> Линия тренда. </summary>
        public IAsyncMobileCommand AddTrendLineCommand { get; }

        /// <summary> Луч. </summary>
        public IAsyncMobileCommand AddRayCommand { get; }

        /// <summary> Ретрэйсмент Фибоначчи. </summary>
        public IAsyncMobileCommand AddFibonacciRetracementCommand { get; }

        /// <summary> Экспанжмент Фибоначчи. </summary>
        public IAsyncMobileCommand AddFibonacciExpansionCommand { get; }

        /// <summary> Канал с равномерными ценами. </summary>
        public IAsyncMobileCommand AddEquidistantPriceChannelCommand { get; }

        /// <summary> Прямоугольник. </summary>
        public IAsyncMobileCommand AddRectangleCommand { get; }

        /// <summary> Текст. </summary>
        public IAsyncMobileCommand AddTextCommand { get; }

        /// <summary> Линия эллипса. </summary>
        public IAsyncMobileCommand AddEllipseCommand { get; }

        /// <summary> Стрелочный указатель. </summary>
        public IAsyncMobileCommand AddArrowLineCommand { get; }

        /// <summary> Треугольник. </summary>
        public IAsyncMobileCommand AddTriangleCommand { get; }

        /// <summary> Вилы Эндрюса. </summary>
        public IAsyncMobileCommand AddPitchforkAndrewsCommand { get; }

        /// <summary> Вилы Шиффа. </summary>
        public IAsyncMobileCommand AddPitchforkSchiffCommand { get; }

        /// <summary> Модифицированные Вилы Шиффа. </summary>
        public IAsyncMobileCommand AddPitchforkModifiedSchiffCommand { get; }

        /// <summary> Дуга Фибоначчи. </summary>
        public IAsyncMobileCommand AddFibonacciArcCommand { get; }

        /// <summary> Временные зоны Фибоначчи. </summary>
        public IAsyncMobileCommand AddFibonacciTimezonesCommand { get; }

        /// <summary> Лучи Фибоначчи. </summary>
        public IAsyncMobileCommand AddFibonacciFanCommand { get; }

        /// <summary>
        /// The order of steps is fixed: clear the selected sheet, check the limit, add the drawing,
        /// then track it. Only a drawing that was actually added is reported.
        /// </summary>
        private async Task AddDrawing(DrawingType drawingType)
        {
            // The sheet selection is cleared before the limit check, so it is reset even when the
            // limit dialog stops the add.
            _threadSafeChartContext.SelectedSheetContext.SetValue(null);
            // The symbol name, the repository and the dialog service are passed to the limit
            // check. The result is awaited before anything is added.
            var showDialogIfNeeded = await ShowDrawingsLimitService.ShowDialogIfNeeded(_symbolContext.Value.Name, _drawingRepository, _dialogService);
            if (showDialogIfNeeded)
            {
                // A true result from the limit check ends the method here, so no drawing is added
                // and no analytics event is sent.
                return;
            }
            // The symbol name is read again after the await, and the drawing is stored under that
            // name.
            _drawingRepository.AddDrawing(_symbolContext.Value.Name, drawingType, true);
            TrackAnalytic(drawingType);
        }

        /// <summary>
        /// Builds the analytics event from the drawing type's enum name, the current symbol name,
        /// the current frame period and the plot type read through MainThreadValue.
        /// </summary>
        private void TrackAnalytic(DrawingType drawingType)
        {
            var chartFramePeriod = _chartFramePeriodContext.ChartFramePeriod;
            var chartPlotType = _threadSafeChartContext.ChartPlotTypeContext.MainThreadValue;
            _analyticService.Track(new ToolAppliedEvent(drawingType.ToString(), _symbolContext.Value.Name, chartFramePeriod, chartPlotType));
        }

        /// <summary>
        /// Releases the group field, the 5 group commands and the 18 add commands. Every command
        /// created in the constructor appears here. There is no guard against a second call.
        /// </summary>
        public void Dispose()
        {
            _selectedDrawingGroup.Dispose();
            SelectLinesGroupCommand.Dispose();
            SelectPriceAdvisorsGroupCommand.Dispose();
            SelectFiguresGroupCommand.Dispose();
            SelectFibonacciGroupCommand.Dispose();
            SelectIconsGroupCommand.Dispose();

            AddHorizontalLineCommand.Dispose();
            AddVerticalLineCommand.Dispose();
            AddTrendLineCommand.Dispose();
            AddRayCommand.Dispose();
            AddFibonacciRetracementCommand.Dispose();
            AddFibonacciExpansionCommand.Dispose();
            AddEquidistantPriceChannelCommand.Dispose();
            AddRectangleCommand.Dispose();
            AddTextCommand.Dispose();
            AddEllipseCommand.Dispose();
            AddArrowLineCommand.Dispose();
            AddTriangleCommand.Dispose();
            AddPitchforkAndrewsCommand.Dispose();
            AddPitchforkSchiffCommand.Dispose();
            AddPitchforkModifiedSchiffCommand.Dispose();
            AddFibonacciArcCommand.Dispose();
            AddFibonacciTimezonesCommand.Dispose();
            AddFibonacciFanCommand.Dispose();
        }
    }
}
