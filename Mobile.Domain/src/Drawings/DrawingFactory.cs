/*
 * Turns saved chart drawings and new user placements into main-thread drawing objects. Create maps
 * a deserialized DrawingBaseJson to its matching drawing class by runtime type. It then overwrites
 * the opacity of any drawing that supports one with the last-edited value for that type name.
 * CreatePrototype builds an empty drawing for a DrawingType from a fresh id, the default magnet
 * type and the last-edited style settings. Fibonacci and pitchfork prototypes also get copies of
 * their last-edited level sets, built by CreateLevelPrototypes. The factory keeps no mutable state
 * of its own, so every call reads the providers again and sees their current values.
 */
using Core.Container.Attributes;
using Core.Tools.Guid;
using Core.Tools.System;
using Mobile.Domain.Chart.JsonObjects;
using Mobile.Domain.Drawings.Beam;
using Mobile.Domain.Drawings.Beam.Prototypes;
using Mobile.Domain.Drawings.Ellipse;
using Mobile.Domain.Drawings.EquidistantChannel;
using Mobile.Domain.Drawings.FibonacciArc;
using Mobile.Domain.Drawings.FibonacciArc.Levels;
using Mobile.Domain.Drawings.FibonacciExpansion;
using Mobile.Domain.Drawings.FibonacciExpansion.Levels;
using Mobile.Domain.Drawings.FibonacciFan;
using Mobile.Domain.Drawings.FibonacciFan.Levels;
using Mobile.Domain.Drawings.FibonacciRetracement;
using Mobile.Domain.Drawings.FibonacciRetracement.Levels;
using Mobile.Domain.Drawings.FibonacciTimezones;
using Mobile.Domain.Drawings.FibonacciTimezones.Levels;
using Mobile.Domain.Drawings.HorizontalLine;
using Mobile.Domain.Drawings.Levels;
using Mobile.Domain.Drawings.Magnet;
using Mobile.Domain.Drawings.Pitchfork;
using Mobile.Domain.Drawings.Pitchfork.Levels;
using Mobile.Domain.Drawings.Rectangle;
using Mobile.Domain.Drawings.Text;
using Mobile.Domain.Drawings.Triangle;
using Mobile.Domain.Drawings.VerticalLine;
using System;
using System.Linq;

namespace Mobile.Domain.Drawings
{
    /// <summary>
    /// Exported under IDrawingFactory with InstanceKind.Singleton, so callers share one instance.
    /// No per-drawing data is kept between calls.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IDrawingFactory))]
    public sealed class DrawingFactory : IDrawingFactory
    {
        /// <summary>
        /// The DrawingType values this factory can place manually. Each of the 18 entries has a
        /// matching case in CreatePrototype, so passing any of them never reaches that method's
        /// NotSupportedException branch. Adding a type here without adding a case there would break
        /// that.
        /// </summary>
        public static readonly DrawingType[] DrawingTypes =
        {
            DrawingType.HorizontalLine,
            DrawingType.VerticalLine,
            DrawingType.TrendLine,
            DrawingType.RayLine,
            DrawingType.FibonacciRetracement,
            DrawingType.FibonacciExpansion,
            DrawingType.EquidistantChannel,
            DrawingType.Rectangle,
            DrawingType.Text,
            DrawingType.Ellipse,
            DrawingType.ArrowLine,
            DrawingType.Triangle,
            DrawingType.AndrewsPitchfork,
            DrawingType.SchiffPitchfork,
            DrawingType.ModifiedSchiffPitchfork,
            DrawingType.FibonacciArc,
            DrawingType.FibonacciTimezones,
            DrawingType.FibonacciFan
        };
        /// <summary>
        /// Source of the magnet type given to every new prototype, read once per CreatePrototype
        /// call.
        /// </summary>
        private readonly IChartDefaultMagnetTypeProvider _defaultMagnetTypeProvider;
        private readonly IGuidService _guidService;
        /// <summary>
        /// Supplies the per-type colour, dash, width and opacity used by CreatePrototype. Create
        /// also uses it to override opacity when rebuilding drawings from JSON.
        /// </summary>
        private readonly ILastEditedDrawingParametersProvider _lastEditedDrawingParametersProvider;
        /// <summary>
        /// Level stores are wrapped in Lazy, so each one is resolved only on the first Value
        /// access. That happens the first time a prototype of the matching Fibonacci or pitchfork
        /// type is created. Creating lines, shapes or text never touches them.
        /// </summary>
        private readonly Lazy<ILastEditedFibonacciArcLevels> _lastEditedFibonacciArcLevels;
        private readonly Lazy<ILastEditedFibonacciExpansionLevels> _lastEditedFibonacciExpansionLevels;
        private readonly Lazy<ILastEditedFibonacciFanLevels> _lastEditedFibonacciFanLevels;
        private readonly Lazy<ILastEditedFibonacciLevels> _lastEditedFibonacciLevels;
        private readonly Lazy<ILastEditedFibonacciTimezonesLevels> _lastEditedFibonacciTimezonesLevels;
        private readonly Lazy<ILastEditedPitchforkAndrewsLevels> _lastEditedPitchforkAndrewsLevels;
        private readonly Lazy<ILastEditedPitchforkModifiedSchiffLevels> _lastEditedPitchforkModifiedSchiffLevels;
        private readonly Lazy<ILastEditedPitchforkSchiffLevels> _lastEditedPitchforkSchiffLevels;
        /// <summary>
        /// Text prototypes take their border, text and background colours, opacities and size from
        /// this provider instead of the shared argb, width and dash values.
        /// </summary>
        private readonly ILastEditedTextDrawingParametersProvider _lastEditedTextDrawingParametersProvider;

        /// <summary>
        /// Only stores the injected services. Nothing is read or resolved here, so the Lazy level
        /// stores stay unresolved until a prototype needs them.
        /// </summary>
        public DrawingFactory(
            IGuidService guidService,
            Lazy<ILastEditedFibonacciLevels> lastEditedFibonacciLevels,
            Lazy<ILastEditedFibonacciExpansionLevels> lastEditedFibonacciExpansionLevels,
            Lazy<ILastEditedPitchforkSchiffLevels> lastEditedPitchforkSchiffLevels,
            Lazy<ILastEditedPitchforkAndrewsLevels> lastEditedPitchforkAndrewsLevels,
            Lazy<ILastEditedPitchforkModifiedSchiffLevels> lastEditedPitchforkModifiedSchiffLevels,
            Lazy<ILastEditedFibonacciTimezonesLevels> lastEditedFibonacciTimezonesLevels,
            IChartDefaultMagnetTypeProvider defaultMagnetTypeProvider,
            ILastEditedTextDrawingParametersProvider lastEditedTextDrawingParametersProvider,
            ILastEditedDrawingParametersProvider lastEditedDrawingParametersProvider,
            Lazy<ILastEditedFibonacciArcLevels> lastEditedFibonacciArcLevels,
            Lazy<ILastEditedFibonacciFanLevels> lastEditedFibonacciFanLevels)
        {
            _guidService = guidService;
            _lastEditedFibonacciLevels = lastEditedFibonacciLevels;
            _lastEditedFibonacciExpansionLevels = lastEditedFibonacciExpansionLevels;
            _lastEditedPitchforkSchiffLevels = lastEditedPitchforkSchiffLevels;
            _lastEditedPitchforkAndrewsLevels = lastEditedPitchforkAndrewsLevels;
            _lastEditedPitchforkModifiedSchiffLevels = lastEditedPitchforkModifiedSchiffLevels;
            _lastEditedFibonacciTimezonesLevels = lastEditedFibonacciTimezonesLevels;
            _defaultMagnetTypeProvider = defaultMagnetTypeProvider;
            _lastEditedTextDrawingParametersProvider = lastEditedTextDrawingParametersProvider;
            _lastEditedDrawingParametersProvider = lastEditedDrawingParametersProvider;
            _lastEditedFibonacciArcLevels = lastEditedFibonacciArcLevels;
            _lastEditedFibonacciFanLevels = lastEditedFibonacciFanLevels;
        }

        /// <summary>
        /// Rebuilds a persisted drawing and applies the last-edited opacity for its TypeName. A
        /// drawing that does not implement IMainThreadDrawingWithOpacity is returned exactly as
        /// CreateInternal built it.
        /// </summary>
        public IMainThreadDrawing Create(DrawingBaseJson drawingJson, string originalDrawingId)
        {
            var createdDrawing = CreateInternal(drawingJson, originalDrawingId);
            // Lines, rays and other drawings without opacity fail this cast and skip the override
            // below.
            var createdDrawingWithOpacity = createdDrawing as IMainThreadDrawingWithOpacity;
            if (createdDrawingWithOpacity != null)
            {
                // Replaces whatever opacity the constructor took from the JSON with the
                // last-edited value for this type name. Restoring the JSON value therefore means
                // changing this step.
                createdDrawingWithOpacity.OpacityPercent = _lastEditedDrawingParametersProvider.GetOpacity(drawingJson.TypeName);
            }

            return createdDrawing;
        }

        /// <summary>
        /// Chooses a constructor by pattern-matching the runtime type of drawingJson. Each drawing
        /// receives both the JSON and originalDrawingId. Unknown JSON types throw, so adding a new
        /// JSON subclass requires a new case here.
        /// </summary>
        private IMainThreadDrawing CreateInternal(DrawingBaseJson drawingJson, string originalDrawingId)
        {
            IMainThreadDrawing result;
            // Type patterns are tested top to bottom and the first match wins. A JSON type that
            // derives from another listed type must appear above its base, or it would be built as
            // the base drawing.
            switch (drawingJson)
            {
                case HorizontalLineDrawingJson d:
                    result = new HorizontalLine.HorizontalLine(d, originalDrawingId);
                    break;

                case VerticalLineDrawingJson d:
                    result = new VerticalLine.VerticalLine(d, originalDrawingId);
                    break;

                case TrendLineDrawingJson d:
                    result = new MainThreadTrendLine(d, originalDrawingId);
                    break;

                case RayLineDrawingJson d:
                    result = new MainThreadRay(d, originalDrawingId);
                    break;

                case ArrowLineDrawingJson d:
                    result = new MainThreadArrowLine(d, originalDrawingId);
                    break;

                case TextDrawingJson d:
                    result = new MainThreadText(d, originalDrawingId);
                    break;

                case FibonacciRetracementDrawingJson d:
                    result = new MainThreadFibonacciRetracement(d, originalDrawingId);
                    break;

                case FibonacciArcDrawingJson d:
                    result = new MainThreadFibonacciArc(d, originalDrawingId);
                    break;
                
                case FibonacciExpansionDrawingJson d:
                    result = new MainThreadFibonacciExpansion(d, originalDrawingId);
                    break;

                case FibonacciTimezonesDrawingJson d:
                    result = new MainThreadFibonacciTimezones(d, originalDrawingId);
                    break;

                case FibonacciFanDrawingJson d:
                    result = new MainThreadFibonacciFan(d, originalDrawingId);
                    break;

                // The three pitchfork JSON types all build MainThreadPitchfork. Only the
                // PitchforkType argument tells Andrews, Schiff and ModifiedSchiff apart.
                case AndrewsPitchforkDrawingJson d:
                    result = new MainThreadPitchfork(d, originalDrawingId, PitchforkType.Andrews);
                    break;

                case SchiffPitchforkDrawingJson d:
                    result = new MainThreadPitchfork(d, originalDrawingId, PitchforkType.Schiff);
                    break;

                case ModifiedSchiffPitchforkDrawingJson d:
                    result = new MainThreadPitchfork(d, originalDrawingId, PitchforkType.ModifiedSchiff);
                    break;

                case EquidistantChannelDrawingJson d:
                    result = new MainThreadEquidistantPriceChannel(d, originalDrawingId);
                    break;
                case RectangleDrawingJson d:
                    result = new MainThreadRectangle(d, originalDrawingId);
                    break;

                case TriangleDrawingJson d:
                    result = new MainThreadTriangle(d, originalDrawingId);
                    break;

                case EllipseDrawingJson d:
                    result = new MainThreadEllipse(d, originalDrawingId);
                    break;

                // A null drawingJson matches no type pattern and also lands here, where the
                // GetType call fails before the NotSupportedException can be built.
                default:
                    throw new NotSupportedException(drawingJson.GetType().Name + " ");
            }

            return result;
        }

        /// <summary>
        /// Builds a new, not yet placed drawing for manual placement on symbolName. Every branch
        /// gets the same freshly generated id and default magnet type. Style values are gathered up
        /// front for all types, even for branches that ignore some of them.
        /// </summary>
        public IMainThreadDrawing CreatePrototype(string symbolName, DrawingType drawingType)
        {
            // A new hyphen-free GUID string per call gives each prototype its own id, unlike
            // Create, which receives originalDrawingId from its caller.
            var drawingId = _guidService.CreateNewGuidStringWithoutHyphens();
            var magnetType = _defaultMagnetTypeProvider.MagnetType;
            var argb = _lastEditedDrawingParametersProvider.GetArgb(drawingType);
            var dash = _lastEditedDrawingParametersProvider.GetLineDash(drawingType);
            var width = _lastEditedDrawingParametersProvider.GetLineWidth(drawingType);
            // Line-like prototypes (arrow, ray, trend, horizontal, vertical, channel) and Text do
            // not take this value. It is still read for them because the reads happen before the
            // switch.
            var percentOpacity = _lastEditedDrawingParametersProvider.GetOpacity(drawingType);
            IMainThreadDrawing result;
            switch (drawingType)
            {
                case DrawingType.ArrowLine:
                {
                    result = new MainThreadArrowLinePrototype(symbolName, drawingId, magnetType, argb, width, dash);
                    break;
                }

                case DrawingType.RayLine:
                {
                    result = new MainThreadRayPrototype(symbolName, drawingId, magnetType, argb, width, dash);
                    break;
                }

                case DrawingType.TrendLine:
                {
                    result = new MainThreadTrendLinePrototype(symbolName, drawingId, magnetType, argb, width, dash);
                    break;
                }

                // Text is the only branch that ignores argb, width and dash completely. It takes
                // seven values from the text provider, in the constructor's parameter order.
                case DrawingType.Text:
                {
                    result = new MainThreadTextPrototype(symbolName, drawingId, magnetType,
                        _lastEditedTextDrawingParametersProvider.GetBorderArgb(),
                        _lastEditedTextDrawingParametersProvider.GetBorderOpacity(),
                        _lastEditedTextDrawingParametersProvider.GetTextArgb(),
                        _lastEditedTextDrawingParametersProvider.GetTextOpacity(),
                        _lastEditedTextDrawingParametersProvider.GetBackgroundArgb(),
                        _lastEditedTextDrawingParametersProvider.GetBackgroundOpacity(),
                        _lastEditedTextDrawingParametersProvider.GetTextSize());
                    break;
                }

                case DrawingType.Ellipse:
                {
                    result = new MainThreadEllipsePrototype(symbolName, drawingId, magnetType, argb, percentOpacity, width, dash);
                    break;
                }

                case DrawingType.Rectangle:
                {
                    result = new MainThreadRectanglePrototype(symbolName, drawingId, magnetType, argb, percentOpacity, width, dash);
                    break;
                }

                case DrawingType.FibonacciRetracement:
                {
                    // CreateLevelPrototypes wraps the stored levels, so the prototype gets its own
                    // IDrawingLevel instances and not the last-edited store's objects.
                    result = new MainThreadFibonacciRetracementPrototype(symbolName, drawingId, magnetType, argb, percentOpacity, width, dash,
                        CreateLevelPrototypes(_lastEditedFibonacciLevels.Value.Levels));
                    break;
                }

                case DrawingType.FibonacciExpansion:
                {
                    result = new MainThreadFibonacciExpansionPrototype(symbolName, drawingId, magnetType, argb, percentOpacity, width, dash,
                        CreateLevelPrototypes(_lastEditedFibonacciExpansionLevels.Value.Levels));
                    break;
                }

                case DrawingType.EquidistantChannel:
                {
                    result = new MainThreadEquidistantPriceChannelPrototype(symbolName, drawingId, magnetType, argb, width, dash);
                    break;
                }

                case DrawingType.HorizontalLine:
                {
                    result = new HorizontalLinePrototype(symbolName, drawingId, magnetType, argb, width, dash);
                    break;
                }

                case DrawingType.VerticalLine:
                {
                    result = new VerticalLinePrototype(symbolName, drawingId, magnetType, argb, width, dash);
                    break;
                }

                case DrawingType.Triangle:
                {
                    result = new MainThreadTrianglePrototype(symbolName, drawingId, magnetType, argb, percentOpacity, width, dash);
                    break;
                }

                // The three pitchfork cases share one prototype class and differ only in which
                // last-edited level store they read and the PitchforkType they pass.
                case DrawingType.AndrewsPitchfork:
                {
                    result = new MainThreadPitchforkPrototype(symbolName, drawingId, magnetType, argb, percentOpacity, width, dash,
                        CreateLevelPrototypes(_lastEditedPitchforkAndrewsLevels.Value.Levels),
                        PitchforkType.Andrews);
                    break;
                }

                case DrawingType.SchiffPitchfork:
                {
                    result = new MainThreadPitchforkPrototype(symbolName, drawingId, magnetType, argb, percentOpacity, width, dash,
                        CreateLevelPrototypes(_lastEditedPitchforkSchiffLevels.Value.Levels),
                        PitchforkType.Schiff);
                    break;
                }

                case DrawingType.ModifiedSchiffPitchfork:
                {
                    result = new MainThreadPitchforkPrototype(symbolName, drawingId, magnetType, argb, percentOpacity, width, dash,
                        CreateLevelPrototypes(_lastEditedPitchforkModifiedSchiffLevels.Value.Levels),
                        PitchforkType.ModifiedSchiff);
                    break;
                }

                
                case DrawingType.FibonacciArc:
                {
                    result = new MainThreadFibonacciArcPrototype(symbolName, drawingId, magnetType, argb, percentOpacity, width, dash,
                        CreateLevelPrototypes(_lastEditedFibonacciArcLevels.Value.Levels));
                    break;
                }

                case DrawingType.FibonacciTimezones:
                {
                    result = new MainThreadFibonacciTimezonesPrototype(symbolName, drawingId, magnetType, argb, percentOpacity, width, dash,
                        CreateLevelPrototypes(_lastEditedFibonacciTimezonesLevels.Value.Levels));
                    break;
                }

                case DrawingType.FibonacciFan:
                {
                    // The argument order here is width, dash, percentOpacity, unlike the other
                    // filled shapes, which pass percentOpacity, width, dash. The fan also takes
                    // two level arrays, price levels first and then time levels, both from the
                    // same lazily resolved store.
                    result = new MainThreadFibonacciFanPrototype(symbolName, drawingId, magnetType, argb, width, dash, percentOpacity,
                        CreateLevelPrototypes(_lastEditedFibonacciFanLevels.Value.PriceLevels),
                        CreateLevelPrototypes(_lastEditedFibonacciFanLevels.Value.TimeLevels));
                    break;
                }

                // Only DrawingType values outside DrawingTypes reach this branch, because every
                // listed type has a case above.
                default:
                    throw new NotSupportedException(
                        $"Manual drawing for {drawingType} is not implemented yet. Please switch back to standard drawing placement");
            }

            return result;
        }

        /// <summary>
        /// Produces a new array with one DrawingLevelPrototype per stored level, keeping the
        /// original order. An empty input gives an empty array, and a null input makes Select throw
        /// ArgumentNullException.
        /// </summary>
        private static IDrawingLevel[] CreateLevelPrototypes(IDrawingLevel[] lastEditedLevels)
        {
            // Cast<IDrawingLevel> makes ToArray build a real IDrawingLevel[]. Without it the
            // result would be a DrawingLevelPrototype[] viewed through array covariance, and
            // storing any other IDrawingLevel implementation into it later would throw
            // ArrayTypeMismatchException.
            return lastEditedLevels
                .Select(l => new DrawingLevelPrototype(l))
                .Cast<IDrawingLevel>()
                .ToArray();
        }
    }
}
