/*
 * Main-thread repository of the drawings on the current chart, in two sets. Finished drawings are
 * each built from a DrawingBaseJson entry in the current chart's Drawings list. A prototype is a
 * drawing in progress that has no JSON entry and is never saved. Items joins the two sets. Every
 * change event from a finished drawing saves the whole chart through the chart context. When the
 * current chart changes, the finished set is rebuilt from the new chart's JSON. Adding,
 * duplicating or removing a finished drawing first updates the JSON list and the local sets, then
 * saves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Beam;
using Mobile.Domain.Drawings.Ellipse;
using Mobile.Domain.Drawings.EquidistantChannel;
using Mobile.Domain.Drawings.FibonacciArc;
using Mobile.Domain.Drawings.FibonacciExpansion;
using Mobile.Domain.Drawings.FibonacciFan;
using Mobile.Domain.Drawings.FibonacciRetracement;
using Mobile.Domain.Drawings.FibonacciTimezones;
using Mobile.Domain.Drawings.HorizontalLine;
using Mobile.Domain.Drawings.Pitchfork;
using Mobile.Domain.Drawings.PlacementMode;
using Mobile.Domain.Drawings.Rectangle;
using Mobile.Domain.Drawings.Selection;
using Mobile.Domain.Drawings.Text;
using Mobile.Domain.Drawings.Triangle;
using Mobile.Domain.Drawings.VerticalLine;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Repositories.Collections.Joint;
using Mobile.Domain.Chart.JsonObjects;

namespace Mobile.Infrastructure.Chart.Drawings
{
    [Export(InstanceKind.Singleton, typeof(IMainThreadDrawingRepository))]
    public sealed class MainThreadDrawingRepository : IMainThreadDrawingRepository, IDisposable
    {
        private readonly IChartJsonContext _chartJsonContext;
        private readonly ICopyDrawingSettingsService _copyDrawingSettingsService;
        private readonly IDrawingFactory _drawingFactory;
        private readonly IDrawingJsonFactory _drawingJsonFactory;
        private readonly IDrawingPlacementModeDetectionService _placementModeDetectionService;
        /// <summary>
        /// Holds at most one prototype, because AddDrawingPrototype clears the collection before
        /// adding.
        /// </summary>
        private readonly RepositoryItemsCollection<IMainThreadDrawing> _drawingPrototypes = new RepositoryItemsCollection<IMainThreadDrawing>(ThreadKind.Main);
        /// <summary>
        /// Links each finished drawing to the exact JSON object it came from, so removal can take
        /// that object out of the chart's list.
        /// </summary>
        private readonly Dictionary<IMainThreadDrawing, DrawingBaseJson> _drawingToJsonMap = new Dictionary<IMainThreadDrawing, DrawingBaseJson>();
        private readonly RepositoryItemsCollection<IMainThreadDrawing> _finishedDrawings = new RepositoryItemsCollection<IMainThreadDrawing>(ThreadKind.Main);
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("MainThreadDrawingRepository");

        /// <summary>
        /// Builds the finished set from the current chart at once, then listens for chart switches;
        /// Dispose removes that listener.
        /// </summary>
        public MainThreadDrawingRepository(IChartJsonContext chartJsonContext,
                                           IDrawingFactory drawingFactory,
                                           IDrawingJsonFactory drawingJsonFactory,
                                           ICopyDrawingSettingsService copyDrawingSettingsService,
                                           IDrawingPlacementModeDetectionService placementModeDetectionService,
                                           IJointRepositoryItemsCollectionFactory jointRepositoryItemsCollectionFactory)
        {
            ThreadAssert.IsMain();

            _chartJsonContext = chartJsonContext;
            _drawingFactory = drawingFactory;
            _drawingJsonFactory = drawingJsonFactory;
            _copyDrawingSettingsService = copyDrawingSettingsService;
            _placementModeDetectionService = placementModeDetectionService;
            // Items is a joined view over the two collections, so drawings added to either one
            // appear in it.
            Items = jointRepositoryItemsCollectionFactory.Create<IMainThreadDrawing>(_finishedDrawings, _drawingPrototypes);
            RestoreDrawings();
            _chartJsonContext.CurrentChartChanged += RestoreDrawings;
        }

        public IRepositoryItems<IMainThreadDrawing> Items { get; }

        public void AddDrawing(string symbolName, DrawingType drawingType, bool addedFromChart)
        {
            ThreadAssert.IsMain();

            // The placement mode decides whether the new drawing becomes a saved chart drawing or
            // a temporary prototype.
            var placementMode = _placementModeDetectionService.GetPlacementMode(addedFromChart);
            if (placementMode == DrawingPlacementMode.Chart)
            {
                AddRealDrawing(symbolName, drawingType);
            }
            else
            {
                AddDrawingPrototype(symbolName, drawingType);
            }
        }

        /// <summary>
        /// Looks the source up in Items, so a prototype can be duplicated too; an unknown id does
        /// nothing. The copy gets its own JSON entry, which is added to the chart before the
        /// drawing is built, and the source id goes to the factory.
        /// </summary>
        public void DuplicateDrawing(string originalDrawingId)
        {
            var original = Items.FirstOrDefault(d => d.InstanceId == originalDrawingId);
            if (original == null)
            {
                return;
            }

            var drawingJson = _copyDrawingSettingsService.CopySettings(original);
            _chartJsonContext.CurrentChart.Drawings.NotNull().Add(drawingJson);
            AddDrawingFromJson(drawingJson, originalDrawingId);
            SaveSettings();
        }

        /// <summary>
        /// Turns a prototype into a finished drawing by copying its settings and points into new
        /// JSON. The new drawing gets a default selected handle, every prototype is cleared, and
        /// then the chart is saved.
        /// </summary>
        public void CreateDrawingFromPrototype(string prototypeDrawingId)
        {
            var original = Items.FirstOrDefault(d => d.InstanceId == prototypeDrawingId);
            if (original == null)
            {
                return;
            }

            var drawingJson = _copyDrawingSettingsService.CopySettingsAndPoints(original);
            _chartJsonContext.CurrentChart.Drawings.NotNull().Add(drawingJson);
            var newDrawing = AddDrawingFromJson(drawingJson);
            // SelectDrawingFrame throws for types it does not list, and this happens after the
            // JSON entry has been added.
            SelectDrawingFrame(newDrawing);
            DeleteDrawingPrototypes();
            SaveSettings();
        }

        public void Remove(IMainThreadDrawing drawing)
        {
            ThreadAssert.IsMain();
            // Prototypes are recognized by the IMainThreadDrawingPrototype interface; any other
            // drawing is treated as finished and must be in the JSON map.
            if (drawing is IMainThreadDrawingPrototype)
            {
                RemoveDrawingPrototype(drawing);
            }
            else
            {
                RemoveRealDrawing(drawing);
            }
        }

        /// <summary>
        /// No save is needed, since prototypes are never written to the chart JSON.
        /// </summary>
        public void DeleteDrawingPrototypes()
        {
            _drawingPrototypes.Clear();
        }

        private void RemoveRealDrawing(IMainThreadDrawing drawing)
        {
            // The indexer throws KeyNotFoundException for a drawing this repository did not add as
            // finished.
            var drawingJson = _drawingToJsonMap[drawing];
            _chartJsonContext.CurrentChart.Drawings.NotNull().Remove(drawingJson);
            // The handlers are detached so that later events from the removed drawing no longer
            // trigger saves.
            drawing.SettingsChanged -= OnDrawingChanged;
            drawing.PointsUpdatedFromMainThread -= OnDrawingChanged;
            drawing.PointsUpdatedFromUiThread -= OnDrawingChanged;
            _finishedDrawings.Remove(drawing);
            _logger.Info("RemoveRealDrawing Removed " + drawing.InstanceId);
            SaveSettings();

            _drawingToJsonMap.Remove(drawing);
        }

        private void RemoveDrawingPrototype(IMainThreadDrawing drawing)
        {
            _drawingPrototypes.Remove(drawing);
            _logger.Info("RemoveDrawingPrototype Removed " + drawing.InstanceId);
        }

        /// <summary>
        /// Creates the JSON first, appends it to the current chart, builds and registers the
        /// drawing from it, then saves so the new entry is stored.
        /// </summary>
        private void AddRealDrawing(string symbolName, DrawingType drawingType)
        {
            var drawingJson = _drawingJsonFactory.Create(symbolName, drawingType);
            _chartJsonContext.CurrentChart.Drawings.NotNull().Add(drawingJson);
            AddDrawingFromJson(drawingJson);
            // Data can be null, in which case the log shows an empty id.
            _logger.Info("AddRealDrawing Added " + drawingJson.Data?.DrawingId);
            SaveSettings();
        }

        /// <summary>
        /// Called at construction and on every chart switch. Handlers on the old drawings are
        /// detached first, so they cannot save the newly current chart. Prototypes are left as they
        /// are.
        /// </summary>
        private void RestoreDrawings()
        {
            foreach (var existingDrawing in _finishedDrawings)
            {
                existingDrawing.SettingsChanged -= OnDrawingChanged;
                existingDrawing.PointsUpdatedFromMainThread -= OnDrawingChanged;
                existingDrawing.PointsUpdatedFromUiThread -= OnDrawingChanged;
            }
            _finishedDrawings.Clear();
            _drawingToJsonMap.Clear();
            // Every JSON entry of the new current chart becomes a finished drawing, each with save
            // handlers attached.
            foreach (var drawingJson in _chartJsonContext.CurrentChart.Drawings.NotNull())
            {
                AddDrawingFromJson(drawingJson);
            }
        }

        /// <summary>
        /// Shared by restore, add, duplicate and prototype conversion. It subscribes all three
        /// change events to the save handler and records the drawing-to-JSON link before adding the
        /// drawing to the finished set.
        /// </summary>
        private IMainThreadDrawing AddDrawingFromJson(DrawingBaseJson drawingJson, string originalDrawingId = null)
        {
            var drawing = _drawingFactory.Create(drawingJson, originalDrawingId);
            drawing.SettingsChanged += OnDrawingChanged;
            drawing.PointsUpdatedFromMainThread += OnDrawingChanged;
            drawing.PointsUpdatedFromUiThread += OnDrawingChanged;
            // Dictionary.Add throws if the factory returns an instance that is already mapped.
            _drawingToJsonMap.Add(drawing, drawingJson);
            _finishedDrawings.Add(drawing);
            return drawing;
        }

        private void AddDrawingPrototype(string symbolName, DrawingType drawingType)
        {
            // Clearing first keeps a single active prototype; a new prototype replaces the
            // previous one.
            _drawingPrototypes.Clear();
            // Prototypes get no event handlers and no JSON entry, so editing them never saves the
            // chart.
            var drawing = _drawingFactory.CreatePrototype(symbolName, drawingType);
            _drawingPrototypes.Add(drawing);
            _logger.Info("AddDrawingPrototype Added " + drawing.InstanceId);
        }

        /// <summary>
        /// Sets the handle that starts out selected on a newly converted drawing: none for vertical
        /// and horizontal lines, and a type-specific point or line for the rest. The first case
        /// that matches wins, so a type that implements more than one listed interface gets the
        /// earliest one.
        /// </summary>
        private static void SelectDrawingFrame(IMainThreadDrawing mainThreadDrawing)
        {
            switch (mainThreadDrawing)
            {
                case IVerticalLine _:
                    mainThreadDrawing.SetSelectedShapeFromMainThread(SelectedShape.Nothing);
                    break;
                case IHorizontalLine _:
                    mainThreadDrawing.SetSelectedShapeFromMainThread(SelectedShape.Nothing);
                    break;
                case IMainThreadBeam _:
                    mainThreadDrawing.SetSelectedShapeFromMainThread(new SelectedBeam(BeamSelectedShape.BeamEnd));
                    break;
                case IMainThreadTriangle _:
                    mainThreadDrawing.SetSelectedShapeFromMainThread(new SelectedTriangle(TriangleSelectedShape.LineRight));
                    break;
                case IMainThreadText _:
                    mainThreadDrawing.SetSelectedShapeFromMainThread(new SelectedText(RectangleSelectedShape.BottomRightPoint));
                    break;
                case IMainThreadEllipse _:
                    mainThreadDrawing.SetSelectedShapeFromMainThread(new SelectedEllipse(RectangleSelectedShape.BottomRightPoint));
                    break;
                case IMainThreadRectangle _:
                    mainThreadDrawing.SetSelectedShapeFromMainThread(new SelectedRectangle(RectangleSelectedShape.BottomRightPoint));
                    break;
                case IMainThreadPitchfork _:
                    mainThreadDrawing.SetSelectedShapeFromMainThread(new SelectedPitchfork(PitchforkSelectedShape.DownLine));
                    break;
                case IMainThreadFibonacciRetracement _:
                    mainThreadDrawing.SetSelectedShapeFromMainThread(new SelectedFibonacciRetracement(BeamSelectedShape.BeamEnd));
                    break;
                case IMainThreadFibonacciExpansion _:
                    mainThreadDrawing.SetSelectedShapeFromMainThread(new SelectedFibonacciExpansion(FibonacciExpansionSelectedShape.Left));
                    break;
                case IMainThreadEquidistantPriceChannel _:
                    mainThreadDrawing.SetSelectedShapeFromMainThread(new SelectedEquidistantPriceChannel(EquidistantPriceChannelSelectedShape.LowerLinePoint2));
                    break;
                case IMainThreadFibonacciArc _:
                    mainThreadDrawing.SetSelectedShapeFromMainThread(new SelectedFibonacciArc(BeamSelectedShape.BeamEnd));
                    break;
                case IMainThreadFibonacciTimezones _:
                    mainThreadDrawing.SetSelectedShapeFromMainThread(new SelectedFibonacciTimezones(BeamSelectedShape.BeamEnd));
                    break;
                case IMainThreadFibonacciFan _:
                    mainThreadDrawing.SetSelectedShapeFromMainThread(new SelectedFibonacciFan(BeamSelectedShape.BeamEnd));
                    break;
                default:
                    // Any drawing type not listed above makes the conversion fail here.
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Every settings or points change on a finished drawing, from either thread's event, saves
        /// the whole current chart.
        /// </summary>
        private void OnDrawingChanged(IMainThreadDrawing obj)
        {
            SaveSettings();
        }

        private void SaveSettings()
        {
            _chartJsonContext.SaveChart();
        }

        /// <summary>
        /// Detaches the chart-switch listener and the save handlers from every drawing in Items,
        /// including any prototype.
        /// </summary>
        public void Dispose()
        {
            _chartJsonContext.CurrentChartChanged -= RestoreDrawings;
            foreach (var item in Items)
            {
                item.SettingsChanged -= OnDrawingChanged;
                item.PointsUpdatedFromMainThread -= OnDrawingChanged;
                item.PointsUpdatedFromUiThread -= OnDrawingChanged;
            }
        }
    }
}
