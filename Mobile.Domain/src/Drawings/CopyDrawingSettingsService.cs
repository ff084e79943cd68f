/*
 * Turns a live chart drawing into a new serializable JSON drawing, for duplicating or templating
 * it. CopySettings tests the drawing against one drawing interface after another. The first match
 * builds a JSON object with fresh identity data, style parameters, levels where the kind has them,
 * and empty points. CopySettingsAndPoints calls CopySettings and then runs a second type dispatch.
 * That dispatch casts the result back to its concrete JSON type and fills in the anchor prices and
 * dates. The two dispatches must agree on the JSON type for each drawing kind, or the casts in the
 * second one fail.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Core.Tools.Guid;
using Core.Tools.System;
using Mobile.Domain.Chart.JsonObjects;
using Mobile.Domain.Drawings.EquidistantChannel;
using Mobile.Domain.Drawings.FibonacciArc;
using Mobile.Domain.Drawings.FibonacciExpansion;
using Mobile.Domain.Drawings.FibonacciFan;
using Mobile.Domain.Drawings.FibonacciRetracement;
using Mobile.Domain.Drawings.FibonacciTimezones;
using Mobile.Domain.Drawings.HorizontalLine;
using Mobile.Domain.Drawings.Levels;
using Mobile.Domain.Drawings.Magnet;
using Mobile.Domain.Drawings.Pitchfork;
using Mobile.Domain.Drawings.VerticalLine;
using Mobile.Domain.Drawings.Beam;
using Mobile.Domain.Drawings.Ellipse;
using Mobile.Domain.Drawings.Rectangle;
using Mobile.Domain.Drawings.Text;
using Mobile.Domain.Drawings.Triangle;

namespace Mobile.Domain.Drawings
{
    /// <summary>
    /// Registered with the container under ICopyDrawingSettingsService; callers get the service
    /// through that interface.
    /// </summary>
    [Export(default(InstanceKind), typeof(ICopyDrawingSettingsService))]
    public sealed class CopyDrawingSettingsService : ICopyDrawingSettingsService
    {
        /// <summary>
        /// Supplies the id for every JSON copy, so a copy never reuses the original drawing's
        /// identity.
        /// </summary>
        private readonly IGuidService _guidService;

        public CopyDrawingSettingsService(IGuidService guidService)
        {
            _guidService = guidService;
        }

        /// <summary>
        /// Returns the style of the drawing only: every point object is created empty, with no
        /// price or date. Checks run top to bottom and the first interface the drawing implements
        /// decides the JSON type, so moving a check changes which branch wins. A drawing that
        /// matches no branch reaches the throw at the end.
        /// </summary>
        public DrawingBaseJson CopySettings(IMainThreadDrawing originalMainThreadDrawing)
        {
            // Horizontal and vertical lines get a single point object rather than a pair, and use
            // the line parameters with no opacity applied.
            if (originalMainThreadDrawing is IHorizontalLine horizontalLine)
            {
                return new HorizontalLineDrawingJson
                {
                    TypeName = DrawingType.HorizontalLine,
                    Data = CopyData(horizontalLine),
                    Parameters = CopyCommonLineParameters(horizontalLine),
                    Point = new HorizontalLinePointJson()
                };
            }

            if (originalMainThreadDrawing is IVerticalLine verticalLine)
            {
                return new VerticalLineDrawingJson
                {
                    TypeName = DrawingType.VerticalLine,
                    Data = CopyData(verticalLine),
                    Parameters = CopyCommonLineParameters(verticalLine),
                    Point = new VerticalLinePointJson()
                };
            }

            // Trend lines, rays and arrow lines share CopyTrendLineParameters, which also carries
            // the infinity and angle flags. Each of them gets an empty two-point set.
            if (originalMainThreadDrawing is IMainThreadTrendLine trendLine)
            {
                return new TrendLineDrawingJson
                {
                    TypeName = DrawingType.TrendLine,
                    Data = CopyData(trendLine),
                    Parameters = CopyTrendLineParameters(trendLine),
                    Points = new Drawing2PointsJson
                    {
                        PointA = new DrawingPointJson(),
                        PointB = new DrawingPointJson()
                    }
                };
            }

            if (originalMainThreadDrawing is IMainThreadRay ray)
            {
                return new RayLineDrawingJson
                {
                    TypeName = DrawingType.RayLine,
                    Data = CopyData(ray),
                    Parameters = CopyTrendLineParameters(ray),
                    Points = new Drawing2PointsJson
                    {
                        PointA = new DrawingPointJson(),
                        PointB = new DrawingPointJson()
                    }
                };
            }

            if (originalMainThreadDrawing is IMainThreadArrowLine arrowLine)
            {
                return new ArrowLineDrawingJson
                {
                    TypeName = DrawingType.ArrowLine,
                    Data = CopyData(arrowLine),
                    Parameters = CopyTrendLineParameters(arrowLine),
                    Points = new Drawing2PointsJson
                    {
                        PointA = new DrawingPointJson(),
                        PointB = new DrawingPointJson()
                    }
                };
            }

            // Text has three independent opacities, for text, background and border. Each is
            // folded into the alpha byte of its own colour with the same percent-to-byte rule as
            // CopyCommonLineParametersWithOpacity. For example, TextColorOpacityPercent 40 gives
            // 40*255/100 = 102 as the alpha.
            if (originalMainThreadDrawing is IMainThreadText text)
            {
                return new TextDrawingJson
                {
                    TypeName = DrawingType.Text,
                    Data = CopyData(text),
                    Parameters = new TextDrawingParametersJson
                    {
                        Text = text.Text,
                        FontSize = text.TextSize,
                        TextColor = text.TextArgb.WithAlpha(checked((byte)(text.TextColorOpacityPercent * 255 / 100))),
                        Bold = text.IsBold,
                        Italic = text.IsItalic,
                        BackgroundColor = text.BackgroundArgb.WithAlpha(checked((byte)(text.BackgroundColorOpacityPercent * 255 / 100))),
                        LineColor = text.BorderArgb.WithAlpha(checked((byte)(text.BorderOpacityPercent * 255 / 100))),
                        Width = text.WidthInDp.ToDecimal(),
                        Height = text.HeightInDp.ToDecimal()
                    },
                    Point = new DrawingPointJson()
                };
            }

            // Fibonacci retracement, expansion and fan use CopyFibonacciParameters, which also
            // needs the drawing to implement IShowPrices. Arc and timezones use the plain opacity
            // parameters instead. Levels are copied into new lists, so later edits to the
            // original's levels do not reach the copy.
            if (originalMainThreadDrawing is IMainThreadFibonacciRetracement fibonacciRetracement)
            {
                return new FibonacciRetracementDrawingJson
                {
                    TypeName = DrawingType.FibonacciRetracement,
                    Data = CopyData(fibonacciRetracement),
                    Parameters = CopyFibonacciParameters(fibonacciRetracement),
                    Points = new Drawing2PointsJson
                    {
                        PointA = new DrawingPointJson(),
                        PointB = new DrawingPointJson()
                    },
                    Levels = GetDrawingLevelJsons(fibonacciRetracement.Levels)
                };
            }

            if (originalMainThreadDrawing is IMainThreadFibonacciArc fibonacciArc)
            {
                return new FibonacciArcDrawingJson
                {
                    TypeName = DrawingType.FibonacciArc,
                    Data = CopyData(fibonacciArc),
                    Parameters = CopyCommonLineParametersWithOpacity(fibonacciArc),
                    Points = new Drawing2PointsJson
                    {
                        PointA = new DrawingPointJson(),
                        PointB = new DrawingPointJson()
                    },
                    Levels = GetDrawingLevelJsons(fibonacciArc.Levels)
                };
            }

            // Expansion is the one Fibonacci kind anchored on three points, so it gets a
            // three-point set.
            if (originalMainThreadDrawing is IMainThreadFibonacciExpansion fibonacciExpansion)
            {
                return new FibonacciExpansionDrawingJson
                {
                    TypeName = DrawingType.FibonacciExpansion,
                    Data = CopyData(fibonacciExpansion),
                    Parameters = CopyFibonacciParameters(fibonacciExpansion),
                    Points = new Drawing3PointsJson
                    {
                        PointA = new DrawingPointJson(),
                        PointB = new DrawingPointJson(),
                        PointC = new DrawingPointJson()
                    },
                    Levels = GetDrawingLevelJsons(fibonacciExpansion.Levels)
                };
            }

            if (originalMainThreadDrawing is IMainThreadFibonacciTimezones fibonacciTimezones)
            {
                return new FibonacciTimezonesDrawingJson
                {
                    TypeName = DrawingType.FibonacciTimezones,
                    Data = CopyData(fibonacciTimezones),
                    Parameters = CopyCommonLineParametersWithOpacity(fibonacciTimezones),
                    Points = new Drawing2PointsJson
                    {
                        PointA = new DrawingPointJson(),
                        PointB = new DrawingPointJson()
                    },
                    Levels = GetDrawingLevelJsons(fibonacciTimezones.Levels)
                };
            }

            // The fan keeps two separate level lists, price and time, and each is converted on its
            // own.
            if (originalMainThreadDrawing is IMainThreadFibonacciFan fibonacciFan)
            {
                return new FibonacciFanDrawingJson
                {
                    TypeName = DrawingType.FibonacciFan,
                    Data = CopyData(fibonacciFan),
                    Parameters = CopyFibonacciParameters(fibonacciFan),
                    Points = new Drawing2PointsJson
                    {
                        PointA = new DrawingPointJson(),
                        PointB = new DrawingPointJson()
                    },
                    PriceLevels = GetDrawingLevelJsons(fibonacciFan.PriceLevels),
                    TimeLevels = GetDrawingLevelJsons(fibonacciFan.TimeLevels)
                };
            }

            // The pitchfork JSON type is chosen by PitchforkType rather than by interface. A value
            // outside the three cases leaves the switch without returning and continues to the
            // checks below. Unless a later interface matches, it ends at the throw.
            if (originalMainThreadDrawing is IMainThreadPitchfork pitchfork)
            {
                switch (pitchfork.PitchforkType)
                {
                    case PitchforkType.Andrews:
                        return new AndrewsPitchforkDrawingJson
                        {
                            TypeName = DrawingType.AndrewsPitchfork,
                            Data = CopyData(pitchfork),
                            Parameters = CopyCommonLineParametersWithOpacity(pitchfork),
                            Points = new Drawing3PointsJson
                            {
                                PointA = new DrawingPointJson(),
                                PointB = new DrawingPointJson(),
                                PointC = new DrawingPointJson()
                            },
                            Levels = GetDrawingLevelJsons(pitchfork.Levels)
                        };
                    case PitchforkType.Schiff:
                        var schiffPitchfork = pitchfork;
                        return new SchiffPitchforkDrawingJson
                        {
                            TypeName = DrawingType.SchiffPitchfork,
                            Data = CopyData(schiffPitchfork),
                            Parameters = CopyCommonLineParametersWithOpacity(schiffPitchfork),
                            Points = new Drawing3PointsJson
                            {
                                PointA = new DrawingPointJson(),
                                PointB = new DrawingPointJson(),
                                PointC = new DrawingPointJson()
                            },
                            Levels = GetDrawingLevelJsons(schiffPitchfork.Levels)
                        };
                    case PitchforkType.ModifiedSchiff:
                        var modifiedSchiffPitchfork = pitchfork;
                        return new ModifiedSchiffPitchforkDrawingJson
                        {
                            TypeName = DrawingType.ModifiedSchiffPitchfork,
                            Data = CopyData(modifiedSchiffPitchfork),
                            Parameters = CopyCommonLineParametersWithOpacity(modifiedSchiffPitchfork),
                            Points = new Drawing3PointsJson
                            {
                                PointA = new DrawingPointJson(),
                                PointB = new DrawingPointJson(),
                                PointC = new DrawingPointJson()
                            },
                            Levels = GetDrawingLevelJsons(modifiedSchiffPitchfork.Levels)
                        };
                }
            }

            // Builds the channel parameters inline and leaves Distance unset here; only
            // CopySettingsAndPoints fills it in. Colour is copied without any opacity adjustment.
            if (originalMainThreadDrawing is IMainThreadEquidistantPriceChannel equidistantChannel)
            {
                return new EquidistantChannelDrawingJson
                {
                    TypeName = DrawingType.EquidistantChannel,
                    Data = CopyData(equidistantChannel),
                    Parameters = new EquidistantChannelDrawingParametersJson
                    {
                        Color = equidistantChannel.Argb,
                        Stroke = (StrokeType)equidistantChannel.LineDash,
                        Width = equidistantChannel.LineWidth,
                        Magnet = equidistantChannel.MagnetType,
                        Infinity = equidistantChannel.ExtendToInfinity,
                        ShowAngle = equidistantChannel.ShowAngle
                    },
                    Points = new Drawing2PointsJson
                    {
                        PointA = new DrawingPointJson(),
                        PointB = new DrawingPointJson()
                    }
                };
            }

            // Rectangle, triangle and ellipse share the fillable parameters. The triangle is the
            // only one of the three with three anchor points.
            if (originalMainThreadDrawing is IMainThreadRectangle rectangle)
            {
                return new RectangleDrawingJson
                {
                    TypeName = DrawingType.Rectangle,
                    Data = CopyData(rectangle),
                    Parameters = CopyFillableDrawingParameters(rectangle),
                    Points = new Drawing2PointsJson
                    {
                        PointA = new DrawingPointJson(),
                        PointB = new DrawingPointJson()
                    }
                };
            }

            if (originalMainThreadDrawing is IMainThreadTriangle triangle)
            {
                return new TriangleDrawingJson
                {
                    TypeName = DrawingType.Triangle,
                    Data = CopyData(triangle),
                    Parameters = CopyFillableDrawingParameters(triangle),
                    Points = new Drawing3PointsJson
                    {
                        PointA = new DrawingPointJson(),
                        PointB = new DrawingPointJson(),
                        PointC = new DrawingPointJson()
                    }
                };
            }

            if (originalMainThreadDrawing is IMainThreadEllipse ellipse)
            {
                return new EllipseDrawingJson
                {
                    TypeName = DrawingType.Ellipse,
                    Data = CopyData(ellipse),
                    Parameters = CopyFillableDrawingParameters(ellipse),
                    Points = new Drawing2PointsJson
                    {
                        PointA = new DrawingPointJson(),
                        PointB = new DrawingPointJson()
                    }
                };
            }

            // Reached by any drawing that matches none of the interfaces above, and by a pitchfork
            // whose type is none of the three handled cases.
            throw new ArgumentOutOfRangeException(nameof(originalMainThreadDrawing));
        }

        /// <summary>
        /// Builds the settings copy first and then writes the original's anchors into the empty
        /// point objects it created. Each cast below assumes CopySettings produced that concrete
        /// JSON type for the same drawing. If the two dispatch orders ever pick different branches,
        /// the cast throws InvalidCastException. The points are copied as they are, with no offset.
        /// </summary>
        public DrawingBaseJson CopySettingsAndPoints(IMainThreadDrawing originalMainThreadDrawing)
        {
            var json = CopySettings(originalMainThreadDrawing);
            // A horizontal line keeps only its price; the point's date is left as CopySettings
            // created it.
            var horizontalLine = originalMainThreadDrawing as IHorizontalLine;
            if (horizontalLine != null)
            {
                var horizontalLineDrawingJson = (HorizontalLineDrawingJson)json;
                horizontalLineDrawingJson.Point.NotNull().Price = horizontalLine.Price.ToNullableDecimal();
                return horizontalLineDrawingJson;
            }

            // A vertical line keeps only its date; the price is left untouched.
            var verticalLine = originalMainThreadDrawing as IVerticalLine;
            if (verticalLine != null)
            {
                var verticalLineDrawingJson = (VerticalLineDrawingJson)json;
                verticalLineDrawingJson.Point.NotNull().Date = verticalLine.DateTime;
                return verticalLineDrawingJson;
            }

            // One check covers every drawing that CopySettings sent through
            // CopyTrendLineParameters, which takes IMainThreadBeam. The cast relies on the trend
            // line, ray and arrow line JSON types all being this generic two-point type.
            if (originalMainThreadDrawing is IMainThreadBeam mainThreadBeam)
            {
                var twoPointsDrawingJson = (MultiplePointsDrawingJson<CommonTrendLineParametersJson, Drawing2PointsJson>)json;
                CopyPoint(mainThreadBeam.StartPoint, twoPointsDrawingJson.Points.NotNull().PointA.NotNull());
                CopyPoint(mainThreadBeam.EndPoint, twoPointsDrawingJson.Points.NotNull().PointB.NotNull());
                return twoPointsDrawingJson;
            }

            // Text is positioned by a single top-left anchor.
            var text = originalMainThreadDrawing as IMainThreadText;
            if (text != null)
            {
                var textDrawingJson = (TextDrawingJson)json;
                CopyPoint(text.TopLeftPoint, textDrawingJson.Point.NotNull());
                return textDrawingJson;
            }

            var fibonacciRetracement = originalMainThreadDrawing as IMainThreadFibonacciRetracement;
            if (fibonacciRetracement != null)
            {
                var retracementDrawingJson = (FibonacciRetracementDrawingJson)json;
                CopyPoint(fibonacciRetracement.StartPoint, retracementDrawingJson.Points.NotNull().PointA.NotNull());
                CopyPoint(fibonacciRetracement.EndPoint, retracementDrawingJson.Points.NotNull().PointB.NotNull());
                return retracementDrawingJson;
            }

            var fibonacciArc = originalMainThreadDrawing as IMainThreadFibonacciArc;
            if (fibonacciArc != null)
            {
                var fibonacciArcDrawingJson = (FibonacciArcDrawingJson)json;
                CopyPoint(fibonacciArc.StartPoint, fibonacciArcDrawingJson.Points.NotNull().PointA.NotNull());
                CopyPoint(fibonacciArc.EndPoint, fibonacciArcDrawingJson.Points.NotNull().PointB.NotNull());
                return fibonacciArcDrawingJson;
            }

            var fibonacciExpansion = originalMainThreadDrawing as IMainThreadFibonacciExpansion;
            if (fibonacciExpansion != null)
            {
                var expansionDrawingJson = (FibonacciExpansionDrawingJson)json;
                // The expansion's A, B and C points map one-to-one onto PointA, PointB and PointC.
                CopyPoint(fibonacciExpansion.APoint, expansionDrawingJson.Points.NotNull().PointA.NotNull());
                CopyPoint(fibonacciExpansion.BPoint, expansionDrawingJson.Points.NotNull().PointB.NotNull());
                CopyPoint(fibonacciExpansion.CPoint, expansionDrawingJson.Points.NotNull().PointC.NotNull());
                return expansionDrawingJson;
            }

            var fibonacciTimezones = originalMainThreadDrawing as IMainThreadFibonacciTimezones;
            if (fibonacciTimezones != null)
            {
                var timezonesDrawingJson = (FibonacciTimezonesDrawingJson)json;
                CopyPoint(fibonacciTimezones.StartPoint, timezonesDrawingJson.Points.NotNull().PointA.NotNull());
                CopyPoint(fibonacciTimezones.EndPoint, timezonesDrawingJson.Points.NotNull().PointB.NotNull());
                return timezonesDrawingJson;
            }

            var fibonacciFan = originalMainThreadDrawing as IMainThreadFibonacciFan;
            if (fibonacciFan != null)
            {
                var fibonacciFanDrawingJson = (FibonacciFanDrawingJson)json;
                CopyPoint(fibonacciFan.StartPoint, fibonacciFanDrawingJson.Points.NotNull().PointA.NotNull());
                CopyPoint(fibonacciFan.EndPoint, fibonacciFanDrawingJson.Points.NotNull().PointB.NotNull());
                return fibonacciFanDrawingJson;
            }

            // All three pitchfork variants share this branch. The cast to the common generic type
            // assumes each variant's JSON class derives from it.
            var pitchfork = originalMainThreadDrawing as IMainThreadPitchfork;
            if (pitchfork != null)
            {
                var pitchforkDrawingWithLevelsJson = (MultiplePointsDrawingWithLevelsJson<CommonLineDrawingParametersJson, Drawing3PointsJson>)json;
                CopyPoint(pitchfork.PointA, pitchforkDrawingWithLevelsJson.Points.NotNull().PointA.NotNull());
                CopyPoint(pitchfork.PointB, pitchforkDrawingWithLevelsJson.Points.NotNull().PointB.NotNull());
                CopyPoint(pitchfork.PointC, pitchforkDrawingWithLevelsJson.Points.NotNull().PointC.NotNull());
                return pitchforkDrawingWithLevelsJson;
            }

            var equidistantChannel = originalMainThreadDrawing as IMainThreadEquidistantPriceChannel;
            if (equidistantChannel != null)
            {
                var equidistantChannelDrawingJson = (EquidistantChannelDrawingJson)json;
                CopyPoint(equidistantChannel.StartPoint, equidistantChannelDrawingJson.Points.NotNull().PointA.NotNull());
                CopyPoint(equidistantChannel.EndPoint, equidistantChannelDrawingJson.Points.NotNull().PointB.NotNull());
                // Distance is filled only here, so a channel copied with CopySettings alone has no
                // distance.
                equidistantChannelDrawingJson.Parameters.NotNull().Distance = equidistantChannel.Distance.ToDecimal();
                return equidistantChannelDrawingJson;
            }

            var rectangle = originalMainThreadDrawing as IMainThreadRectangle;
            if (rectangle != null)
            {
                var rectangleDrawingJson = (RectangleDrawingJson)json;
                // Rectangle and ellipse store opposite corners: top-left goes to PointA and
                // bottom-right to PointB.
                CopyPoint(rectangle.TopLeftPoint, rectangleDrawingJson.Points.NotNull().PointA.NotNull());
                CopyPoint(rectangle.BottomRightPoint, rectangleDrawingJson.Points.NotNull().PointB.NotNull());
                return rectangleDrawingJson;
            }

            var triangle = originalMainThreadDrawing as IMainThreadTriangle;
            if (triangle != null)
            {
                var triangleDrawingJson = (TriangleDrawingJson)json;
                CopyPoint(triangle.PointA, triangleDrawingJson.Points.NotNull().PointA.NotNull());
                CopyPoint(triangle.PointB, triangleDrawingJson.Points.NotNull().PointB.NotNull());
                CopyPoint(triangle.PointC, triangleDrawingJson.Points.NotNull().PointC.NotNull());
                return triangleDrawingJson;
            }

            var ellipse = originalMainThreadDrawing as IMainThreadEllipse;
            if (ellipse != null)
            {
                var ellipseDrawingJson = (EllipseDrawingJson)json;
                CopyPoint(ellipse.TopLeftPoint, ellipseDrawingJson.Points.NotNull().PointA.NotNull());
                CopyPoint(ellipse.BottomRightPoint, ellipseDrawingJson.Points.NotNull().PointB.NotNull());
                return ellipseDrawingJson;
            }

            // CopySettings has already thrown for any unsupported drawing, so this is reached only
            // when the second dispatch misses a kind the first one accepted.
            throw new ArgumentOutOfRangeException(nameof(originalMainThreadDrawing));
        }

        /// <summary>
        /// Each call asks the guid service for a new id, so two copies of the same drawing get
        /// different ids. The copy is always marked visible, whatever the original's state, and
        /// keeps the original's symbol.
        /// </summary>
        private DrawingDataJson CopyData(IMainThreadDrawing drawing)
        {
            return new DrawingDataJson
            {
                DrawingId = _guidService.CreateNewGuidString(),
                SymbolName = drawing.SymbolName,
                Visible = true
            };
        }

        /// <summary>
        /// Copies the colour as stored, with no opacity folded in. LineDash is cast numerically to
        /// StrokeType, so its underlying value passes through unchanged.
        /// </summary>
        private static CommonLineDrawingParametersJson CopyCommonLineParameters(IMainThreadDrawingWithLines drawing)
        {
            return new CommonLineDrawingParametersJson
            {
                Color = drawing.Argb,
                Stroke = (StrokeType)drawing.LineDash,
                Width = drawing.LineWidth,
                Magnet = drawing.MagnetType
            };
        }

        /// <summary>
        /// Folds OpacityPercent into the colour's alpha byte as percent*255/100. For example, 50
        /// gives 127 and 100 gives 255. The checked cast throws OverflowException for a result
        /// above 255 or below 0, such as 101 giving 257. It does not clamp.
        /// </summary>
        private static CommonLineDrawingParametersJson CopyCommonLineParametersWithOpacity(IDrawingWithOpacity drawing)
        {
            return new CommonLineDrawingParametersJson
            {
                Color = drawing.Argb.WithAlpha(checked((byte)(drawing.OpacityPercent * 255 / 100))),
                Stroke = (StrokeType)drawing.LineDash,
                Width = drawing.LineWidth,
                Magnet = drawing.MagnetType
            };
        }

        /// <summary>
        /// Adds the infinity and angle flags on top of the common line fields. The colour is taken
        /// without an opacity adjustment.
        /// </summary>
        private static CommonTrendLineParametersJson CopyTrendLineParameters(IMainThreadBeam drawing)
        {
            return new CommonTrendLineParametersJson
            {
                Color = drawing.Argb,
                Stroke = (StrokeType)drawing.LineDash,
                Width = drawing.LineWidth,
                Infinity = drawing.ExtendToInfinity,
                ShowAngle = drawing.ShowAngle,
                Magnet = drawing.MagnetType
            };
        }

        /// <summary>
        /// Uses the same opacity-to-alpha rule as CopyCommonLineParametersWithOpacity. The cast to
        /// IShowPrices throws InvalidCastException for a drawing that does not implement it.
        /// </summary>
        private static FibonacciDrawingParametersJson CopyFibonacciParameters(IDrawingWithOpacity drawing)
        {
            return new FibonacciDrawingParametersJson
            {
                Color = drawing.Argb.WithAlpha(checked((byte)(drawing.OpacityPercent * 255 / 100))),
                Stroke = (StrokeType)drawing.LineDash,
                Width = drawing.LineWidth,
                Magnet = drawing.MagnetType,
                DisplayPrices = ((IShowPrices)drawing).ShowPrices
            };
        }

        /// <summary>
        /// Has the same fields and alpha rule as CopyCommonLineParametersWithOpacity, but returns
        /// the fillable parameter type used by rectangles, triangles and ellipses.
        /// </summary>
        private static FillableDrawingParametersJson CopyFillableDrawingParameters(IDrawingWithOpacity drawing)
        {
            return new FillableDrawingParametersJson
            {
                Color = drawing.Argb.WithAlpha(checked((byte)(drawing.OpacityPercent * 255 / 100))),
                Stroke = (StrokeType)drawing.LineDash,
                Width = drawing.LineWidth,
                Magnet = drawing.MagnetType
            };
        }

        /// <summary>
        /// Maps each level to its JSON form in source order, and ToList takes the snapshot at once.
        /// An empty input gives an empty list. A null input makes Select throw
        /// ArgumentNullException. Level colours are copied without any opacity change.
        /// </summary>
        private static List<DrawingLevelJson> GetDrawingLevelJsons(IEnumerable<IDrawingLevel> levels)
        {
            return levels.Select(level => new DrawingLevelJson
            {
                Value = level.Percentage.ToDecimal(),
                Active = level.IsDisplayed,
                Stroke = (StrokeType)level.LineDash,
                Width = level.LineWidth,
                Color = level.Argb
            }).ToList();
        }

        /// <summary>
        /// Writes into the existing point object that CopySettings created, so that object must be
        /// non-null. The price goes through ToNullableDecimal and the date is copied directly.
        /// </summary>
        private static void CopyPoint(IPoint point, DrawingPointJson pointJson)
        {
            pointJson.Price = point.Price.ToNullableDecimal();
            pointJson.Date = point.DateTime;
        }
    }
}
