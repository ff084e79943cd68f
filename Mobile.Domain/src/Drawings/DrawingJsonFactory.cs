/*
 * Builds the initial JSON object for a new chart drawing of a requested DrawingType, filled from
 * the user's last-edited style settings. Create picks the JSON class, its parameter object, empty
 * anchor points and, for level-based types, a copy of the last-edited levels. It then stamps every
 * result with the type, a new drawing id, the symbol name and visibility. The parameter helpers
 * all share SetCommonLineDrawingParameters for colour, stroke, width and magnet. Fillable and text
 * drawings also fold an opacity percentage into the alpha channel of their colours.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Core.Tools.Guid;
using Mobile.Domain.Chart.JsonObjects;
using Mobile.Domain.Drawings.FibonacciArc.Levels;
using Mobile.Domain.Drawings.FibonacciExpansion.Levels;
using Mobile.Domain.Drawings.FibonacciFan.Levels;
using Mobile.Domain.Drawings.FibonacciRetracement.Levels;
using Mobile.Domain.Drawings.FibonacciTimezones.Levels;
using Mobile.Domain.Drawings.Levels;
using Mobile.Domain.Drawings.Magnet;
using Mobile.Domain.Drawings.Pitchfork.Levels;

namespace Mobile.Domain.Drawings
{
    /// <summary>
    /// Exported as a singleton, so one instance serves every caller; it keeps no per-call state and
    /// reads the providers again on each Create, so later edits reach the next new drawing.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IDrawingJsonFactory))]
    public class DrawingJsonFactory : IDrawingJsonFactory
    {
        private readonly IChartDefaultMagnetTypeProvider _chartDefaultMagnetTypeProvider;
        private readonly IGuidService _guidService;
        private readonly ILastEditedDrawingParametersProvider _lastEditedDrawingParametersProvider;
        /// <summary>
        /// Level providers are wrapped in Lazy, so each one is resolved on its first .Value access,
        /// which happens only when Create is asked for a type that carries that kind of levels.
        /// </summary>
        private readonly Lazy<ILastEditedFibonacciArcLevels> _lastEditedFibonacciArcLevels;
        private readonly Lazy<ILastEditedFibonacciExpansionLevels> _lastEditedFibonacciExpansionLevels;
        private readonly Lazy<ILastEditedFibonacciFanLevels> _lastEditedFibonacciFanLevels;
        private readonly Lazy<ILastEditedFibonacciLevels> _lastEditedFibonacciLevels;
        private readonly Lazy<ILastEditedFibonacciTimezonesLevels> _lastEditedFibonacciTimezonesLevels;
        private readonly Lazy<ILastEditedPitchforkAndrewsLevels> _lastEditedPitchforkAndrewsLevels;
        private readonly Lazy<ILastEditedPitchforkModifiedSchiffLevels> _lastEditedPitchforkModifiedSchiffLevels;
        private readonly Lazy<ILastEditedPitchforkSchiffLevels> _lastEditedPitchforkSchiffLevels;
        private readonly ILastEditedTextDrawingParametersProvider _lastEditedTextDrawingParametersProvider;

        /// <summary>
        /// Only stores the dependencies; nothing is read from the providers until Create runs.
        /// </summary>
        public DrawingJsonFactory(IGuidService guidService,
                                  Lazy<ILastEditedFibonacciLevels> lastEditedFibonacciLevels,
                                  Lazy<ILastEditedFibonacciExpansionLevels> lastEditedFibonacciExpansionLevels,
                                  Lazy<ILastEditedPitchforkSchiffLevels> lastEditedPitchforkSchiffLevels,
                                  Lazy<ILastEditedPitchforkAndrewsLevels> lastEditedPitchforkAndrewsLevels,
                                  Lazy<ILastEditedPitchforkModifiedSchiffLevels> lastEditedPitchforkModifiedSchiffLevels,
                                  Lazy<ILastEditedFibonacciTimezonesLevels> lastEditedFibonacciTimezonesLevels,
                                  Lazy<ILastEditedFibonacciArcLevels> lastEditedFibonacciArcLevels,
                                  Lazy<ILastEditedFibonacciFanLevels> lastEditedFibonacciFanLevels,
                                  ILastEditedDrawingParametersProvider lastEditedDrawingParametersProvider,
                                  ILastEditedTextDrawingParametersProvider lastEditedTextDrawingParametersProvider,
                                  IChartDefaultMagnetTypeProvider chartDefaultMagnetTypeProvider)
        {
            _guidService = guidService;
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
            _chartDefaultMagnetTypeProvider = chartDefaultMagnetTypeProvider;
        }

        /// <summary>
        /// Returns a new drawing JSON whose points are empty DrawingPointJson instances to be
        /// positioned later, and whose style comes from the last-edited values for drawingType; an
        /// unlisted type throws before anything is built.
        /// </summary>
        public DrawingBaseJson Create(string symbolName, DrawingType drawingType)
        {
            DrawingBaseJson json;

            switch (drawingType)
            {
                // Horizontal and vertical lines carry a single typed point object, unlike the
                // multi-point types below that use Drawing2PointsJson or Drawing3PointsJson.
                case DrawingType.HorizontalLine:
                    json = new HorizontalLineDrawingJson
                    {
                        Parameters = CreateCommonLineDrawingParameters(drawingType),
                        Point = new HorizontalLinePointJson()
                    };
                    break;

                case DrawingType.VerticalLine:
                    json = new VerticalLineDrawingJson
                    {
                        Parameters = CreateCommonLineDrawingParameters(drawingType),
                        Point = new VerticalLinePointJson()
                    };
                    break;

                // Trend, ray and arrow lines share the trend-line parameter type and two anchor
                // points.
                case DrawingType.TrendLine:
                    json = new TrendLineDrawingJson
                    {
                        Parameters = CreateCommonTrendLineParameters(drawingType),
                        Points = new Drawing2PointsJson { PointA = new DrawingPointJson(), PointB = new DrawingPointJson() }
                    };
                    break;

                case DrawingType.RayLine:
                    json = new RayLineDrawingJson
                    {
                        Parameters = CreateCommonTrendLineParameters(drawingType),
                        Points = new Drawing2PointsJson { PointA = new DrawingPointJson(), PointB = new DrawingPointJson() }
                    };
                    break;

                case DrawingType.ArrowLine:
                    json = new ArrowLineDrawingJson
                    {
                        Parameters = CreateCommonTrendLineParameters(drawingType),
                        Points = new Drawing2PointsJson { PointA = new DrawingPointJson(), PointB = new DrawingPointJson() }
                    };
                    break;

                // Levels are copied from the last-edited Fibonacci levels through
                // GetLastEditedLevels, so later edits to the new drawing's list do not change the
                // provider's array.
                case DrawingType.FibonacciRetracement:
                    json = new FibonacciRetracementDrawingJson
                    {
                        Parameters = CreateFibonacciDrawingParametersJson(drawingType),
                        Points = new Drawing2PointsJson { PointA = new DrawingPointJson(), PointB = new DrawingPointJson() },
                        Levels = GetLastEditedLevels(_lastEditedFibonacciLevels.Value.Levels)
                    };
                    break;

                case DrawingType.FibonacciExpansion:
                    json = new FibonacciExpansionDrawingJson
                    {
                        Parameters = CreateFibonacciDrawingParametersJson(drawingType),
                        Points = new Drawing3PointsJson { PointA = new DrawingPointJson(), PointB = new DrawingPointJson(), PointC = new DrawingPointJson() },
                        Levels = GetLastEditedLevels(_lastEditedFibonacciExpansionLevels.Value.Levels)
                    };
                    break;

                // The channel gets its own parameter type but is styled through the same shared
                // setter as the plain lines.
                case DrawingType.EquidistantChannel:
                    json = new EquidistantChannelDrawingJson
                    {
                        Parameters = CreateEquidistantChannelDrawingParameters(drawingType),
                        Points = new Drawing2PointsJson { PointA = new DrawingPointJson(), PointB = new DrawingPointJson() }
                    };
                    break;

                // Rectangle, ellipse and triangle use fillable parameters, whose colour alpha
                // comes from the stored opacity for this drawing type.
                case DrawingType.Rectangle:
                    json = new RectangleDrawingJson
                    {
                        Parameters = CreateFillableDrawingParameters(drawingType),
                        Points = new Drawing2PointsJson { PointA = new DrawingPointJson(), PointB = new DrawingPointJson() }
                    };
                    break;

                // Text ignores drawingType for its style, reading only the text-specific provider,
                // and is the only case that names its point explicitly.
                case DrawingType.Text:
                    json = new TextDrawingJson
                    {
                        Parameters = CreateTextDrawingParameters(),
                        Point = new DrawingPointJson { Name = "pointA" }
                    };
                    break;

                case DrawingType.Ellipse:
                    json = new EllipseDrawingJson
                    {
                        Parameters = CreateFillableDrawingParameters(drawingType),
                        Points = new Drawing2PointsJson { PointA = new DrawingPointJson(), PointB = new DrawingPointJson() }
                    };
                    break;

                case DrawingType.Triangle:
                    json = new TriangleDrawingJson
                    {
                        Parameters = CreateFillableDrawingParameters(drawingType),
                        Points = new Drawing3PointsJson { PointA = new DrawingPointJson(), PointB = new DrawingPointJson(), PointC = new DrawingPointJson() }
                    };
                    break;

                // Pitchforks reuse plain common-line parameters and differ only in which
                // last-edited level set they copy.
                case DrawingType.AndrewsPitchfork:
                    json = new AndrewsPitchforkDrawingJson
                    {
                        Parameters = CreateCommonLineDrawingParameters(drawingType),
                        Points = new Drawing3PointsJson { PointA = new DrawingPointJson(), PointB = new DrawingPointJson(), PointC = new DrawingPointJson() },
                        Levels = GetLastEditedLevels(_lastEditedPitchforkAndrewsLevels.Value.Levels)
                    };
                    break;

                case DrawingType.SchiffPitchfork:
                    json = new SchiffPitchforkDrawingJson
                    {
                        Parameters = CreateCommonLineDrawingParameters(drawingType),
                        Points = new Drawing3PointsJson { PointA = new DrawingPointJson(), PointB = new DrawingPointJson(), PointC = new DrawingPointJson() },
                        Levels = GetLastEditedLevels(_lastEditedPitchforkSchiffLevels.Value.Levels)
                    };
                    break;

                case DrawingType.ModifiedSchiffPitchfork:
                    json = new ModifiedSchiffPitchforkDrawingJson
                    {
                        Parameters = CreateCommonLineDrawingParameters(drawingType),
                        Points = new Drawing3PointsJson { PointA = new DrawingPointJson(), PointB = new DrawingPointJson(), PointC = new DrawingPointJson() },
                        Levels = GetLastEditedLevels(_lastEditedPitchforkModifiedSchiffLevels.Value.Levels)
                    };
                    break;

                // Arc and timezones also use plain common-line parameters, not the Fibonacci
                // parameter type that retracement, expansion and fan use.
                case DrawingType.FibonacciArc:
                    json = new FibonacciArcDrawingJson
                    {
                        Parameters = CreateCommonLineDrawingParameters(drawingType),
                        Points = new Drawing2PointsJson { PointA = new DrawingPointJson(), PointB = new DrawingPointJson() },
                        Levels = GetLastEditedLevels(_lastEditedFibonacciArcLevels.Value.Levels)
                    };
                    break;

                case DrawingType.FibonacciTimezones:
                    json = new FibonacciTimezonesDrawingJson
                    {
                        Parameters = CreateCommonLineDrawingParameters(drawingType),
                        Points = new Drawing2PointsJson { PointA = new DrawingPointJson(), PointB = new DrawingPointJson() },
                        Levels = GetLastEditedLevels(_lastEditedFibonacciTimezonesLevels.Value.Levels)
                    };
                    break;

                // The fan is the only type with two level lists, price and time, both taken from
                // the same provider.
                case DrawingType.FibonacciFan:
                    json = new FibonacciFanDrawingJson
                    {
                        Parameters = CreateFibonacciDrawingParametersJson(drawingType),
                        Points = new Drawing2PointsJson { PointA = new DrawingPointJson(), PointB = new DrawingPointJson() },
                        PriceLevels = GetLastEditedLevels(_lastEditedFibonacciFanLevels.Value.PriceLevels),
                        TimeLevels = GetLastEditedLevels(_lastEditedFibonacciFanLevels.Value.TimeLevels)
                    };
                    break;

                // Any DrawingType without a case, such as a value added to the enum later, ends
                // here with ArgumentOutOfRangeException carrying the rejected value.
                default:
                    throw new ArgumentOutOfRangeException(nameof(drawingType), drawingType, null);
            }

            // Runs for every case, so the per-type branches only need to set parameters, points
            // and levels.
            json.TypeName = drawingType;
            // Each call asks the guid service for a fresh id, so two drawings of the same type and
            // symbol still get distinct ids; new drawings always start visible.
            json.Data = new DrawingDataJson
            {
                DrawingId = _guidService.CreateNewGuidString(),
                SymbolName = symbolName,
                Visible = true
            };
            return json;
        }

        /// <summary>
        /// Applies the style shared by every non-text drawing; callers pass their own derived
        /// parameter object, and the fillable path then overwrites Color's alpha afterwards.
        /// </summary>
        private void SetCommonLineDrawingParameters(CommonLineDrawingParametersJson parameters, DrawingType drawingType)
        {
            parameters.Color = _lastEditedDrawingParametersProvider.GetArgb(drawingType);
            // The stored line dash is an int cast straight to StrokeType, so its numbers must
            // match the enum's values.
            parameters.Stroke = (StrokeType)_lastEditedDrawingParametersProvider.GetLineDash(drawingType);
            parameters.Width = _lastEditedDrawingParametersProvider.GetLineWidth(drawingType);
            // The magnet comes from the chart-wide default, not from the per-type last-edited
            // values.
            parameters.Magnet = _chartDefaultMagnetTypeProvider.MagnetType;
        }

        private CommonLineDrawingParametersJson CreateCommonLineDrawingParameters(DrawingType drawingType)
        {
            var parameters = new CommonLineDrawingParametersJson();
            SetCommonLineDrawingParameters(parameters, drawingType);
            return parameters;
        }

        private CommonTrendLineParametersJson CreateCommonTrendLineParameters(DrawingType drawingType)
        {
            var parameters = new CommonTrendLineParametersJson();
            SetCommonLineDrawingParameters(parameters, drawingType);
            return parameters;
        }

        private FibonacciDrawingParametersJson CreateFibonacciDrawingParametersJson(DrawingType drawingType)
        {
            var parameters = new FibonacciDrawingParametersJson();
            SetCommonLineDrawingParameters(parameters, drawingType);
            return parameters;
        }

        private EquidistantChannelDrawingParametersJson CreateEquidistantChannelDrawingParameters(DrawingType drawingType)
        {
            var parameters = new EquidistantChannelDrawingParametersJson();
            SetCommonLineDrawingParameters(parameters, drawingType);
            return parameters;
        }

        /// <summary>
        /// Must call SetCommonLineDrawingParameters first, because the next step reads the Color it
        /// assigns and only replaces its alpha.
        /// </summary>
        private FillableDrawingParametersJson CreateFillableDrawingParameters(DrawingType drawingType)
        {
            var parameters = new FillableDrawingParametersJson();
            SetCommonLineDrawingParameters(parameters, drawingType);
            // The percentage maps onto 0–255: with an integer percentage, 50 gives 50 * 255 / 100
            // = 127 (integer division); 100 gives 255, while 101 would give 257 and, inside
            // checked, throws OverflowException instead of wrapping.
            parameters.Color = parameters.Color.Value.WithAlpha(checked((byte)(_lastEditedDrawingParametersProvider.GetOpacity(drawingType) * byte.MaxValue / 100)));
            return parameters;
        }

        /// <summary>
        /// Border, text and background colours each get their own opacity, converted to alpha with
        /// the same percent-to-byte arithmetic as fillable drawings, so each opacity must stay
        /// within 0–100.
        /// </summary>
        private TextDrawingParametersJson CreateTextDrawingParameters()
        {
            return new TextDrawingParametersJson
            {
                LineColor = _lastEditedTextDrawingParametersProvider.GetBorderArgb()
                    .WithAlpha(checked((byte)(_lastEditedTextDrawingParametersProvider.GetBorderOpacity() * byte.MaxValue / 100))),
                TextColor = _lastEditedTextDrawingParametersProvider.GetTextArgb()
                    .WithAlpha(checked((byte)(_lastEditedTextDrawingParametersProvider.GetTextOpacity() * byte.MaxValue / 100))),
                BackgroundColor = _lastEditedTextDrawingParametersProvider.GetBackgroundArgb()
                    .WithAlpha(checked((byte)(_lastEditedTextDrawingParametersProvider.GetBackgroundOpacity() * byte.MaxValue / 100))),
                FontSize = _lastEditedTextDrawingParametersProvider.GetTextSize()
            };
        }

        /// <summary>
        /// Maps each stored level to a new DrawingLevelJson in the same order; an empty array gives
        /// an empty list, and a null array makes Select throw ArgumentNullException.
        /// </summary>
        private static List<DrawingLevelJson> GetLastEditedLevels(IDrawingLevel[] lastEditedLevels)
        {
            // Percentage is converted to decimal for the JSON Value, and LineDash is cast to
            // StrokeType like the drawing-level stroke.
            return lastEditedLevels.Select(level => new DrawingLevelJson
            {
                Value = (decimal)level.Percentage,
                Active = level.IsDisplayed,
                Stroke = (StrokeType)level.LineDash,
                Width = level.LineWidth,
                Color = level.Argb
            }).ToList();
        }
    }
}
