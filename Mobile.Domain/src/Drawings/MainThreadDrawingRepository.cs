/*
 * Holds the main-thread drawings in two collections, finished drawings and unsaved prototypes, and
 * exposes both together through Items. Every finished drawing is built by the factory from a
 * memento that sits in AllDrawingsMemento.Drawings and is recorded in _drawingToMementoMap. It is
 * also subscribed so that any settings or point change saves the whole AllDrawingsMemento in the
 * background. The constructor rebuilds drawings from the stored mementos, adding a drawing appends
 * a new memento before building it, and removal undoes each of those steps. Prototypes are never
 * written to the memento or saved.
 */
using System.Collections.Generic;
using System.Linq;
using Mobile.Domain.Drawings.Beam;
using Mobile.Domain.Drawings.EquidistantChannel;
using Mobile.Domain.Drawings.Ellipse;
using Mobile.Domain.Drawings.FibonacciArc;
using Mobile.Domain.Drawings.FibonacciExpansion;
using Mobile.Domain.Drawings.FibonacciFan;
using Mobile.Domain.Drawings.FibonacciRetracement;
using Mobile.Domain.Drawings.FibonacciTimezones;
using Mobile.Domain.Drawings.HorizontalLine;
using Mobile.Domain.Drawings.Magnet;
using Mobile.Domain.Drawings.Pitchfork;
using Mobile.Domain.Drawings.PlacementMode;
using Mobile.Domain.Drawings.Rectangle;
using Mobile.Domain.Drawings.Selection;
using Mobile.Domain.Drawings.Text;
using Mobile.Domain.Drawings.Triangle;
using Mobile.Domain.Drawings.VerticalLine;
using Mobile.Domain.Persistence;
using Mobile.Domain.Persistence.Drawings;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Repositories.Collections.Joint;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;

namespace Mobile.Domain.Drawings
{
    [Export(typeof (IMainThreadDrawingRepository))]
    public sealed class MainThreadDrawingRepository : IMainThreadDrawingRepository, System.IDisposable
    {
        /// <summary>
        /// Holds at most one item, since AddDrawingPrototype clears it before adding. Prototypes
        /// have no memento and no save handlers.
        /// </summary>
        private readonly RepositoryItemsCollection<IMainThreadDrawing> _drawingPrototypes =
            new RepositoryItemsCollection<IMainThreadDrawing>(ThreadKind.Main);

        private readonly IChartDefaultMagnetTypeProvider _chartDefaultMagnetTypeProvider;
        private readonly ICopyDrawingSettingsService _copyDrawingSettingsService;
        private readonly IDrawingFactory _drawingFactory;
        private readonly IDrawingMementoFactory _drawingMementoFactory;

        /// <summary>
        /// Links each finished drawing to the exact memento object it was built from, so removal
        /// can take that memento out of _memento.Drawings. Prototypes never get an entry here.
        /// </summary>
        private readonly Dictionary<IMainThreadDrawing, DrawingMemento> _drawingToMementoMap =
            new Dictionary<IMainThreadDrawing, DrawingMemento>();

        private readonly RepositoryItemsCollection<IMainThreadDrawing> _finishedDrawings =
            new RepositoryItemsCollection<IMainThreadDrawing>(ThreadKind.Main);

        //all shapes
        private readonly AllDrawingsMemento _memento;
        private readonly IPersistenceService _persistenceService;
        private readonly IDrawingPlacementModeDetectionService _placementModeDetectionService;

        public MainThreadDrawingRepository(AllDrawingsMemento memento,
            IDrawingFactory drawingFactory,
            IDrawingMementoFactory drawingMementoFactory,
            ICopyDrawingSettingsService copyDrawingSettingsService,
            IChartDefaultMagnetTypeProvider chartDefaultMagnetTypeProvider,
            IDrawingPlacementModeDetectionService placementModeDetectionService,
            IPersistenceService persistenceService,
            IJointRepositoryItemsCollectionFactory jointRepositoryItemsCollectionFactory)
        {
            // Both item collections are created for ThreadKind.Main and the restore below fills
            // them, so construction is checked to run on the main thread.
            ThreadAssert.IsMain();
            _memento = memento;
            _drawingFactory = drawingFactory;
            _drawingMementoFactory = drawingMementoFactory;
            _copyDrawingSettingsService = copyDrawingSettingsService;
            _chartDefaultMagnetTypeProvider = chartDefaultMagnetTypeProvider;
            _placementModeDetectionService = placementModeDetectionService;
            _persistenceService = persistenceService;

            Items = jointRepositoryItemsCollectionFactory.Create<IMainThreadDrawing>(_finishedDrawings,
                _drawingPrototypes);

            // Runs last because it needs the factory and collections assigned above. It saves
            // nothing, since restoring only rebuilds what is already stored.
            RestoreDrawingsFromMemento();
        }

        public IRepositoryItems<IMainThreadDrawing> Items { get; }

        public void AddDrawing(string symbolName, DrawingType drawingType, bool addedFromChart)
        {
            ThreadAssert.IsMain();

            // When there is no symbol selected, data feed subscription request is not triggered, thus we do not have
            // data which is needed to determine placement model of the drawing. This special case must be handled
            // within view model which raised the drawing addition request.
            var placementMode = _placementModeDetectionService.GetPlacementMode(addedFromChart);

            // Chart placement creates a saved drawing at once. Any other mode, manual included,
            // creates an unsaved prototype, which CreateDrawingFromPrototype later turns into a
            // real drawing.
            if (placementMode == DrawingPlacementMode.Chart)
            {
                AddRealDrawing(symbolName, drawingType);
                return;
            }

            AddDrawingPrototype(symbolName, drawingType);
        }

        /// <summary>
        /// Looks up the id across all of Items, so a prototype can be duplicated too; an unknown id
        /// returns silently. It uses CopySettings, whereas CreateDrawingFromPrototype uses
        /// CopySettingsAndPoints, and the new drawing keeps originalDrawingId.
        /// </summary>
        public void DuplicateDrawing(string originalDrawingId)
        {
            var originalDrawing = Items.FirstOrDefault(d => d.InstanceId == originalDrawingId);
            if (originalDrawing == null)
                return;

            var memento = _copyDrawingSettingsService.CopySettings(originalDrawing);
            // The memento is appended before the drawing is built, so the save below includes it.
            _memento.Drawings.Add(memento);
            AddDrawingFromMemento(memento, originalDrawingId);

            SaveSettings();
        }

        /// <summary>
        /// Copies the prototype into a new memento, builds the new drawing and selects its frame,
        /// then drops all prototypes and saves. An unknown id returns with nothing changed.
        /// </summary>
        public void CreateDrawingFromPrototype(string prototypeDrawingId)
        {
            var prototypeDrawing = Items.FirstOrDefault(d => d.InstanceId == prototypeDrawingId);
            if (prototypeDrawing == null)
                return;

            var memento = _copyDrawingSettingsService.CopySettingsAndPoints(prototypeDrawing);
            _memento.Drawings.Add(memento);
            var mainThreadDrawing = AddDrawingFromMemento(memento);
            // Throws InvalidOperationException for a drawing kind not listed in
            // SelectDrawingFrame. At that point the new drawing has already been added, but
            // prototypes are not yet cleared and nothing is saved.
            SelectDrawingFrame(mainThreadDrawing);

            DeleteDrawingPrototypes();

            SaveSettings();
        }

        public void Remove(IMainThreadDrawing drawing)
        {
            ThreadAssert.IsMain();

            // A prototype is only dropped from its collection; it has no memento, map entry or
            // handlers to undo.
            if (drawing is IMainThreadDrawingPrototype)
            {
                RemoveDrawingPrototype(drawing);
                return;
            }

            RemoveRealDrawing(drawing);
        }

        /// <summary>
        /// Clears every prototype without touching finished drawings and without saving.
        /// </summary>
        public void DeleteDrawingPrototypes()
        {
            _drawingPrototypes.Clear();
        }

        private void RemoveRealDrawing(IMainThreadDrawing drawing)
        {
            // The dictionary indexer throws KeyNotFoundException for a drawing this repository
            // does not track, before anything has changed.
            var drawingMemento = _drawingToMementoMap[drawing];
            // Removing the memento before the save below is what drops the drawing from the stored
            // set.
            _memento.Drawings.Remove(drawingMemento);

            // Handlers are detached so that later events from the removed drawing no longer
            // trigger saves.
            drawing.SettingsChanged -= OnDrawingChanged;
            drawing.PointsUpdatedFromMainThread -= OnDrawingChanged;
            drawing.PointsUpdatedFromUiThread -= OnDrawingChanged;
            _finishedDrawings.Remove(drawing);
            SaveSettings();

            _drawingToMementoMap.Remove(drawing);
        }

        private void RemoveDrawingPrototype(IMainThreadDrawing drawing)
        {
            _drawingPrototypes.Remove(drawing);
        }

        /// <summary>
        /// Chart placement path: creates a fresh memento, builds its drawing and saves at once.
        /// </summary>
        private void AddRealDrawing(string symbolName, DrawingType drawingType)
        {
            var newDrawingMemento = CreateDrawingMemento(symbolName, drawingType);
            _memento.Drawings.Add(newDrawingMemento);
            AddDrawingFromMemento(newDrawingMemento);
            SaveSettings();
        }

        private void RestoreDrawingsFromMemento()
        {
            // Each stored memento becomes one finished drawing with save handlers; no
            // originalDrawingId is passed.
            foreach (var drawingMemento in _memento.Drawings)
            {
                AddDrawingFromMemento(drawingMemento);
            }
        }

        /// <summary>
        /// The single place where finished drawings are built. Handlers are attached after the
        /// factory returns, so events raised during creation trigger no save. Selection events are
        /// not subscribed, so changing the selected shape never saves. Dictionary.Add throws
        /// ArgumentException if the factory returns a drawing already in the map.
        /// </summary>
        private IMainThreadDrawing AddDrawingFromMemento(DrawingMemento drawingMemento,
            string originalDrawingId = null)
        {
            var mainThreadDrawing = _drawingFactory.Create(drawingMemento, originalDrawingId);
            mainThreadDrawing.SettingsChanged += OnDrawingChanged;
            mainThreadDrawing.PointsUpdatedFromMainThread += OnDrawingChanged;
            mainThreadDrawing.PointsUpdatedFromUiThread += OnDrawingChanged;
            _drawingToMementoMap.Add(mainThreadDrawing, drawingMemento);
            _finishedDrawings.Add(mainThreadDrawing);
            return mainThreadDrawing;
        }

        private void AddDrawingPrototype(string symbolName, DrawingType drawingType)
        {
            _drawingPrototypes.Clear(); // This ensures that there is only ever one prototype drawing
            var prototype = _drawingFactory.CreatePrototype(symbolName, drawingType);
            _drawingPrototypes.Add(prototype);
        }

        /// <summary>
        /// Picks the first selection for a newly promoted drawing. Cases are tested in order and
        /// the first matching interface wins, so a drawing that implements two listed interfaces
        /// gets the earlier case. Text, ellipse and rectangle use RectangleSelectedShape.Frame, and
        /// the Fibonacci retracement, arc, timezones and fan use BeamSelectedShape.Frame. Any other
        /// kind throws.
        /// </summary>
        private static void SelectDrawingFrame(IMainThreadDrawing mainThreadDrawing)
        {
            switch (mainThreadDrawing)
            {
                case IVerticalLine _:
                    // Frames are not supported for vertical lines.
                    mainThreadDrawing.SetSelectedShapeFromMainThread(
                        SelectedShape.Nothing);
                    break;
                // Horizontal lines get no frame either, the same as vertical lines.
                case IHorizontalLine _:
                    mainThreadDrawing.SetSelectedShapeFromMainThread(
                        SelectedShape.Nothing);
                    break;
                case IMainThreadBeam _:
                    mainThreadDrawing.SetSelectedShapeFromMainThread(
                        new SelectedBeam(BeamSelectedShape.Frame));
                    break;
                case IMainThreadTriangle _:
                    mainThreadDrawing.SetSelectedShapeFromMainThread(
                        new SelectedTriangle(TriangleSelectedShape.Frame));
                    break;
                case IMainThreadText _:
                    mainThreadDrawing.SetSelectedShapeFromMainThread(
                        new SelectedText(RectangleSelectedShape.Frame));
                    break;
                case IMainThreadEllipse _:
                    mainThreadDrawing.SetSelectedShapeFromMainThread(
                        new SelectedEllipse(RectangleSelectedShape.Frame));
                    break;
                case IMainThreadRectangle _:
                    mainThreadDrawing.SetSelectedShapeFromMainThread(
                        new SelectedRectangle(RectangleSelectedShape.Frame));
                    break;
                case IMainThreadPitchfork _:
                    mainThreadDrawing.SetSelectedShapeFromMainThread(
                        new SelectedPitchfork(PitchforkSelectedShape.Frame));
                    break;
                case IMainThreadFibonacciRetracement _:
                    mainThreadDrawing.SetSelectedShapeFromMainThread(
                        new SelectedFibonacciRetracement(BeamSelectedShape.Frame));
                    break;
                case IMainThreadFibonacciExpansion _:
                    mainThreadDrawing.SetSelectedShapeFromMainThread(
                        new SelectedFibonacciExpansion(FibonacciExpansionSelectedShape.Frame));
                    break;
                case IMainThreadEquidistantPriceChannel _:
                    mainThreadDrawing.SetSelectedShapeFromMainThread(
                        new SelectedEquidistantPriceChannel(EquidistantPriceChannelSelectedShape.Frame));
                    break;
                case IMainThreadFibonacciArc _:
                    mainThreadDrawing.SetSelectedShapeFromMainThread(new SelectedFibonacciArc(BeamSelectedShape.Frame));
                    break;
                case IMainThreadFibonacciTimezones _:
                    mainThreadDrawing.SetSelectedShapeFromMainThread(
                        new SelectedFibonacciTimezones(BeamSelectedShape.Frame));
                    break;
                case IMainThreadFibonacciFan _:
                    mainThreadDrawing.SetSelectedShapeFromMainThread(new SelectedFibonacciFan(BeamSelectedShape.Frame));
                    break;
                default:
                    throw new System.InvalidOperationException();
            }
        }

        /// <summary>
        /// The argument is ignored: a change to any one drawing saves all drawings.
        /// </summary>
        private void OnDrawingChanged(IMainThreadDrawing obj)
        {
            SaveSettings();
        }

        private void SaveSettings()
        {
            // The save is started and not awaited, so callers return before it finishes and its
            // outcome is not seen here. Each change starts its own save of the whole
            // AllDrawingsMemento.
            _persistenceService.SaveMementoByTypeAsync(typeof (AllDrawingsMemento)).IgnoreResult();
        }

        /// <summary>
        /// The new memento gets the symbol and the chart's current default magnet type; every other
        /// setting is whatever the memento factory gives it.
        /// </summary>
        private DrawingMemento CreateDrawingMemento(string symbolName, DrawingType drawingType)
        {
            var drawingMemento = _drawingMementoFactory.Create(drawingType);
            drawingMemento.SymbolName = symbolName;
            drawingMemento.MagnetType = _chartDefaultMagnetTypeProvider.MagnetType;
            return drawingMemento;
        }

        /// <summary>
        /// Detaches the save handlers from every item in Items, including prototypes, which never
        /// had them. For field-like events such as those in MainThreadDrawingBase, removing a
        /// handler that is not attached has no effect. The collections and the memento map are left
        /// as they are.
        /// </summary>
        public void Dispose()
        {
            foreach (var drawing in Items)
            {
                drawing.SettingsChanged -= OnDrawingChanged;
                drawing.PointsUpdatedFromMainThread -= OnDrawingChanged;
                drawing.PointsUpdatedFromUiThread -= OnDrawingChanged;
            }
        }
    }
}
