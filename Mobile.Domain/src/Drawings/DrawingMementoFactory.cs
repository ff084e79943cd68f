/*
 * Builds a new drawing memento for a requested drawing type, prefilled with the style the user
 * last chose for that type. Create picks the concrete memento in a switch. Level-based drawings
 * (Fibonacci retracement, expansion, arc, fan, timezones and the three pitchfork kinds) get fresh
 * copies of their last edited levels through GetLastEditedLevels. Those levels are read from
 * providers that are injected as Lazy, so each provider is resolved only when its type is first
 * created. After the switch, Create applies opacity, color, dash and width from the general
 * provider, or, for text, all style values from the text provider.
 */
using System;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools;
using Core.Tools.Application.Instrumentation.Performance;
using Mobile.Domain.Extensions;
using Mobile.Domain.Drawings.Beam;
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
using Mobile.Domain.Drawings.Levels;
using Mobile.Domain.Drawings.Pitchfork;
using Mobile.Domain.Drawings.Pitchfork.Levels;
using Mobile.Domain.Drawings.Rectangle;
using Mobile.Domain.Drawings.Text;
using Mobile.Domain.Drawings.Triangle;
using Mobile.Domain.Persistence.Drawings;

namespace Mobile.Domain.Drawings
{
    /// <summary>
    /// Registered with the container as IDrawingMementoFactory, which supplies the constructor
    /// arguments; the only state is the injected providers, held in readonly fields.
    /// </summary>
    [Export(typeof(IDrawingMementoFactory))]
    public class DrawingMementoFactory : IDrawingMementoFactory
    {
        /// <summary>
        /// Each level provider is wrapped in Lazy, so it is resolved only when Create first builds
        /// a drawing that needs it, and every later call reuses that same instance.
        /// </summary>
        private readonly Lazy<ILastEditedFibonacciArcLevels> _lastEditedFibonacciArcLevels;
        private readonly Lazy<ILastEditedFibonacciExpansionLevels> _lastEditedFibonacciExpansionLevels;
        private readonly Lazy<ILastEditedFibonacciFanLevels> _lastEditedFibonacciFanLevels;
        private readonly Lazy<ILastEditedFibonacciLevels> _lastEditedFibonacciLevels;
        private readonly Lazy<ILastEditedFibonacciTimezonesLevels> _lastEditedFibonacciTimezonesLevels;
        /// <summary>
        /// The general provider supplies opacity, color, dash and width keyed by DrawingType for
        /// non-text drawings; the text provider supplies the text drawing's colors, opacities and
        /// size.
        /// </summary>
        private readonly ILastEditedDrawingParametersProvider _lastEditedDrawingParametersProvider;
        private readonly ILastEditedTextDrawingParametersProvider _lastEditedTextDrawingParametersProvider;
        private readonly Lazy<ILastEditedPitchforkAndrewsLevels> _lastEditedPitchforkAndrewsLevels;
        private readonly Lazy<ILastEditedPitchforkModifiedSchiffLevels> _lastEditedPitchforkModifiedSchiffLevels;
        private readonly Lazy<ILastEditedPitchforkSchiffLevels> _lastEditedPitchforkSchiffLevels;

        public DrawingMementoFactory(Lazy<ILastEditedFibonacciLevels> lastEditedFibonacciLevels,
            Lazy<ILastEditedFibonacciExpansionLevels> lastEditedFibonacciExpansionLevels,
            Lazy<ILastEditedPitchforkSchiffLevels> lastEditedPitchforkSchiffLevels,
            Lazy<ILastEditedPitchforkAndrewsLevels> lastEditedPitchforkAndrewsLevels,
            Lazy<ILastEditedPitchforkModifiedSchiffLevels> lastEditedPitchforkModifiedSchiffLevels,
            Lazy<ILastEditedFibonacciTimezonesLevels> lastEditedFibonacciTimezonesLevels,
            Lazy<ILastEditedFibonacciArcLevels> lastEditedFibonacciArcLevels,
            Lazy<ILastEditedFibonacciFanLevels> lastEditedFibonacciFanLevels,
            ILastEditedDrawingParametersProvider lastEditedDrawingParametersProvider,
            ILastEditedTextDrawingParametersProvider lastEditedTextDrawingParametersProvider)
        {
            _lastEditedFibonacciLevels = lastEditedFibonacciLevels;
            _lastEditedFibonacciExpansionLevels = lastEditedFibonacciExpansionLevels;
            _lastEditedPitchforkSchiffLevels = lastEditedPitchforkSchiffLevels;
            _lastEditedPitchforkAndrewsLevels = lastEditedPitchforkAndrewsLevels;
            _lastEditedPitchforkModifiedSchiffLevels = lastEditedPitchforkModifiedSchiffLevels;
            _lastEditedFibonacciTimezonesLevels = lastEditedFibonacciTimezonesLevels;
            _lastEditedFibonacciArcLevels = lastEditedFibonacciArcLevels;
            _lastEditedFibonacciFanLevels = lastEditedFibonacciFanLevels;
            _lastEditedDrawingParametersProvider = lastEditedDrawingParametersProvider;
            _lastEditedTextDrawingParametersProvider = lastEditedTextDrawingParametersProvider;
        }

        /// <summary>
        /// Returns a new memento for drawingType with the last edited style applied. For example,
        /// PitchforkSchiff resolves the Schiff levels and builds a PitchforkMemento tagged Schiff
        /// with copies of those levels. Because it is not text, it then gets Color, LineDash and
        /// LineWidth from the general provider for PitchforkSchiff, plus OpacityPercent if
        /// PitchforkMemento derives from DrawingMementoWithOpacity.
        /// </summary>
        public DrawingMemento Create(DrawingType drawingType)
        {
            DrawingMemento drawingMemento;

            switch (drawingType)
            {
                // Plain line, shape and text types need no levels and start with constructor
                // defaults, which the style steps below overwrite.
                case DrawingType.HorizontalLine:
                    drawingMemento = new HorizontalLineMemento();
                    break;
                case DrawingType.VerticalLine:
                    drawingMemento = new VerticalLineMemento();
                    break;
                case DrawingType.TrendLine:
                    drawingMemento = new TrendLineMemento();
                    break;
                case DrawingType.Ray:
                    drawingMemento = new RayMemento();
                    break;
                case DrawingType.ArrowLine:
                    drawingMemento = new ArrowLineMemento();
                    break;
                case DrawingType.FibonacciRetracement:
                    drawingMemento = CreateFibonacciRetracementMemento();
                    break;
                case DrawingType.FibonacciExpansion:
                    drawingMemento = CreateFibonacciExpansionMemento();
                    break;
                case DrawingType.EquidistantPriceChannel:
                    drawingMemento = new EquidistantPriceChannelMemento();
                    break;
                case DrawingType.Rectangle:
                    drawingMemento = new RectangleMemento();
                    break;
                case DrawingType.Text:
                    drawingMemento = new TextMemento();
                    break;
                case DrawingType.Ellipse:
                    drawingMemento = new EllipseMemento();
                    break;
                case DrawingType.Triangle:
                    drawingMemento = new TriangleMemento();
                    break;
                case DrawingType.PitchforkAndrews:
                    // The three pitchfork kinds share one memento class and one builder; only the
                    // type tag and the level provider passed in differ.
                    drawingMemento = CreatePitchforkMemento(PitchforkType.Andrews, _lastEditedPitchforkAndrewsLevels.Value);
                    break;
                case DrawingType.PitchforkSchiff:
                    drawingMemento = CreatePitchforkMemento(PitchforkType.Schiff, _lastEditedPitchforkSchiffLevels.Value);
                    break;
                case DrawingType.PitchforkModifiedSchiff:
                    drawingMemento = CreatePitchforkMemento(PitchforkType.ModifiedSchiff, _lastEditedPitchforkModifiedSchiffLevels.Value);
                    break;
                case DrawingType.FibonacciArc:
                    // Arc and fan are built inline, so unlike the other level-based types their
                    // creation is not timed.
                    drawingMemento = new FibonacciArcMemento
                    {
                        Levels = GetLastEditedLevels(_lastEditedFibonacciArcLevels.Value.Levels)
                    };
                    break;
                case DrawingType.FibonacciTimezones:
                    drawingMemento = CreateFibonacciTimezonesMemento();
                    break;
                case DrawingType.FibonacciFan:
                    // Both level sets come from the same fan provider; the second Value read
                    // returns the instance resolved by the first.
                    drawingMemento = new FibonacciFanMemento
                    {
                        PriceLevels = GetLastEditedLevels(_lastEditedFibonacciFanLevels.Value.PriceLevels),
                        TimeLevels = GetLastEditedLevels(_lastEditedFibonacciFanLevels.Value.TimeLevels)
                    };
                    break;
                default:
                    // Any DrawingType value without a case above, including an undefined integer
                    // cast to the enum, ends here.
                    throw new ArgumentOutOfRangeException(nameof(drawingType), drawingType, null);
            }

            // Opacity comes from the general provider for any opacity-capable memento except text,
            // whose OpacityPercent is set from the border opacity in the text branch below.
            if (drawingMemento is DrawingMementoWithOpacity drawingMementoWithOpacity
                && !(drawingMementoWithOpacity is TextMemento))
            {
                drawingMementoWithOpacity.OpacityPercent = _lastEditedDrawingParametersProvider.GetOpacity(drawingType);
            }

            // Text takes every style value from the text provider, so the general provider's
            // color, dash and width are not applied to it.
            if (drawingMemento is TextMemento textMemento)
            {
                textMemento.Color = _lastEditedTextDrawingParametersProvider.GetBorderArgb().ToColorMemento();
                textMemento.OpacityPercent = _lastEditedTextDrawingParametersProvider.GetBorderOpacity();
                textMemento.TextColor = _lastEditedTextDrawingParametersProvider.GetTextArgb().ToColorMemento();
                textMemento.TextColorOpacityPercent = _lastEditedTextDrawingParametersProvider.GetTextOpacity();
                textMemento.BackgroundColor = _lastEditedTextDrawingParametersProvider.GetBackgroundArgb().ToColorMemento();
                textMemento.BackgroundColorOpacityPercent = _lastEditedTextDrawingParametersProvider.GetBackgroundOpacity();
                textMemento.TextSize = _lastEditedTextDrawingParametersProvider.GetTextSize();
            }
            else
            {
                // Non-text drawings get color, dash pattern and width looked up by this exact
                // DrawingType.
                drawingMemento.Color = _lastEditedDrawingParametersProvider.GetArgb(drawingType).ToColorMemento();
                drawingMemento.LineDash = _lastEditedDrawingParametersProvider.GetLineDash(drawingType);
                drawingMemento.LineWidth = _lastEditedDrawingParametersProvider.GetLineWidth(drawingType);
            }

            return drawingMemento;
        }

        /// <summary>
        /// Copies the last edited retracement levels into a new memento, timing the work under a
        /// fixed label.
        /// </summary>
        private FibonacciRetracementMemento CreateFibonacciRetracementMemento()
        {
            // The measurement spans resolving the Lazy provider on first use and copying its
            // levels; it ends when the using block is left after the return value is built.
            using (StartupPerformanceService.Instance.Measure("Create FibonacciRetracementMemento"))
            {
                var levels = GetLastEditedLevels(_lastEditedFibonacciLevels.Value.Levels);

                return new FibonacciRetracementMemento
                {
                    Levels = levels
                };
            }
        }

        /// <summary>
        /// Same as the retracement builder, but for expansion levels and with its own timing label.
        /// </summary>
        private FibonacciExpansionMemento CreateFibonacciExpansionMemento()
        {
            using (StartupPerformanceService.Instance.Measure("Create FibonacciExpansionMemento"))
            {
                var levels = GetLastEditedLevels(_lastEditedFibonacciExpansionLevels.Value.Levels);

                return new FibonacciExpansionMemento
                {
                    Levels = levels
                };
            }
        }

        /// <summary>
        /// Static because the caller has already resolved the right pitchfork provider; all three
        /// kinds are timed under the same label.
        /// </summary>
        private static PitchforkMemento CreatePitchforkMemento(PitchforkType pitchforkType, ILastEditedLevels lastEditedLevels)
        {
            using (StartupPerformanceService.Instance.Measure("Create PitchforkMemento"))
            {
                var levels = GetLastEditedLevels(lastEditedLevels.Levels);

                return new PitchforkMemento
                {
                    Levels = levels,
                    PitchforkType = pitchforkType
                };
            }
        }

        /// <summary>
        /// Same pattern as the other builders, for timezone levels.
        /// </summary>
        private FibonacciTimezonesMemento CreateFibonacciTimezonesMemento()
        {
            using (StartupPerformanceService.Instance.Measure("Create FibonacciTimezonesMemento"))
            {
                var levels = GetLastEditedLevels(_lastEditedFibonacciTimezonesLevels.Value.Levels);

                return new FibonacciTimezonesMemento
                {
                    Levels = levels
                };
            }
        }

        /// <summary>
        /// Projects each provider level into a new DrawingLevelMemento, so the returned array and
        /// level objects are new rather than the provider's own. Order is kept, an empty input
        /// gives an empty array, and a null input throws ArgumentNullException from Select.
        /// </summary>
        private static DrawingLevelMemento[] GetLastEditedLevels(IDrawingLevel[] lastEditedLevels)
        {
            return lastEditedLevels
                .Select(level => new DrawingLevelMemento
                {
                    Percentage = level.Percentage,
                    IsDisplayed = level.IsDisplayed,
                    LineDash = level.LineDash,
                    LineWidth = level.LineWidth,
                    Color = level.Argb.ToColorMemento()
                }).ToArray();
        }
    }
}
