/*
 * Maps each chart drawing type to its user-facing localized name from MobileStrings, as an
 * extension method on DrawingType. There is one explicit switch case per type and no fallback
 * name. A type added to the enum without a case here makes the call throw instead of showing some
 * default text.
 */
using Mobile.Domain.Drawings;
using Mobile.LocalizedStrings;
using System;

namespace Mobile.ViewModels.Chart.Drawings
{
    public static class DrawingTypeExtensions
    {
        /// <summary>
        /// Returns the MobileStrings property that matches the given type. For example,
        /// DrawingType.FibonacciFan yields MobileStrings.FibonacciFan. The text comes from
        /// MobileStrings, not from the enum member's name, so it can differ from ToString().
        /// </summary>
        public static string ToDisplayName(this DrawingType drawingType)
        {
            switch (drawingType)
            {
                case DrawingType.HorizontalLine:
                    return MobileStrings.HorizontalLine;
                case DrawingType.VerticalLine:
                    return MobileStrings.VerticalLine;
                case DrawingType.TrendLine:
                    return MobileStrings.TrendLine;
                case DrawingType.Ray:
                    return MobileStrings.Ray;
                case DrawingType.FibonacciRetracement:
                    return MobileStrings.FibonacciRetracement;
                case DrawingType.FibonacciExpansion:
                    return MobileStrings.FibonacciExpansion;
                case DrawingType.EquidistantPriceChannel:
                    return MobileStrings.EquidistantPriceChannel;
                case DrawingType.TextAsSubject:
                    return MobileStrings.TextAsSubject;
                case DrawingType.Rectangle:
                    return MobileStrings.Rectangle;
                case DrawingType.Ellipse:
                    return MobileStrings.Ellipse;
                case DrawingType.ArrowLine:
                    return MobileStrings.ArrowLine;
                case DrawingType.Triangle:
                    return MobileStrings.Triangle;
                case DrawingType.AndrewsPitchfork:
                    return MobileStrings.AndrewsPitchfork;
                case DrawingType.SchiffPitchfork:
                    return MobileStrings.SchiffPitchfork;
                case DrawingType.ModifiedSchiffPitchfork:
                    return MobileStrings.ModifiedSchiffPitchfork;
                case DrawingType.FibonacciArc:
                    return MobileStrings.FibonacciArc;
                case DrawingType.FibonacciTimezones:
                    return MobileStrings.FibonacciTimezones;
                case DrawingType.FibonacciFan:
                    return MobileStrings.FibonacciFan;
                // Any value without a case ends here and throws ArgumentOutOfRangeException naming
                // the value. This includes an integer cast to DrawingType that names no member.
                default:
                    throw new ArgumentOutOfRangeException($"DrawingType.{drawingType} is not handled.");
            }
        }
    }
}
