/*
 * Maps each chart drawing type to the kind the UI thread renders, folds several drawing types into
 * shared kinds, and rejects unlisted values.
 */
using System;
using Mobile.Domain.Drawings;

namespace Mobile.Domain.Extensions
{
    public static class UIThreadDrawingTypeExtensions
    {
        /// <summary>
        /// The UI thread draws lines, rays and arrows alike as beams, and the three pitchforks alike.
        /// </summary>
        public static UIThreadDrawingType ToUITreadDrawingType(this DrawingType drawingType)
        {
            // One-to-one cases keep their name. Grouped cases lose which drawing type was used, so
            // the mapping cannot be reversed for them.
            switch (drawingType)
            {
                case DrawingType.HorizontalLine:
                    return UIThreadDrawingType.HorizontalLine;
                case DrawingType.VerticalLine:
                    return UIThreadDrawingType.VerticalLine;
                // Trend lines and ray lines share the beam kind, while arrow lines keep their own
                // kind below.
                case DrawingType.TrendLine:
                case DrawingType.RayLine:
                    return UIThreadDrawingType.Beam;
                case DrawingType.ArrowLine:
                    return UIThreadDrawingType.ArrowLine;
                case DrawingType.FibonacciRetracement:
                    return UIThreadDrawingType.FibonacciRetracement;
                case DrawingType.FibonacciExpansion:
                    return UIThreadDrawingType.FibonacciExpansion;
                case DrawingType.FibonacciArc:
                    return UIThreadDrawingType.FibonacciArc;
                case DrawingType.FibonacciTimezones:
                    return UIThreadDrawingType.FibonacciTimezones;
                case DrawingType.FibonacciFan:
                    return UIThreadDrawingType.FibonacciFan;
                // The equidistant channel becomes the UI's equidistant price channel.
                case DrawingType.EquidistantChannel:
                    return UIThreadDrawingType.EquidistantPriceChannel;
                case DrawingType.Rectangle:
                    return UIThreadDrawingType.Rectangle;
                case DrawingType.Ellipse:
                    return UIThreadDrawingType.Ellipse;
                case DrawingType.Text:
                    return UIThreadDrawingType.Text;
                case DrawingType.Triangle:
                    return UIThreadDrawingType.Triangle;
                // All three pitchfork variants collapse into the single pitchfork kind.
                case DrawingType.AndrewsPitchfork:
                case DrawingType.SchiffPitchfork:
                case DrawingType.ModifiedSchiffPitchfork:
                    return UIThreadDrawingType.Pitchfork;
                // Any other value, such as an integer cast to DrawingType outside the listed
                // members, throws ArgumentOutOfRangeException naming the argument.
                default:
                    throw new ArgumentOutOfRangeException(nameof(drawingType), drawingType, null);
            }
        }
    }
}
