/*
 * Turns a measure tree into text. The full report starts with the total time, then walks each tree
 * depth first, sorting siblings by length and indenting two spaces per level. Each line shows a
 * severity mark, the name, milliseconds, an optional percentage, the own time not covered by
 * children, and whether the measure is still running. The backtrace climbs parent links and prints
 * the chain from the top down. All numbers use the invariant culture.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Core.Container.Attributes;

namespace Core.Tools.Application.Instrumentation.Performance
{
    [Export(InstanceKind.Factory, typeof(IPerformanceMeasuresFormattingService))]
    public class PerformanceMeasuresFormattingService : IPerformanceMeasuresFormattingService
    {
        private const string Indent = "  ";

        /// <summary>
        /// One line per measure, nested by indentation, longest first. Measures shorter than the
        /// configured minimum are left out; "!!" marks critical and "!" important durations.
        /// </summary>
        public string BuildFullReportThreadSafe(PerformanceReportConfiguration configuration, double totalTimeInSeconds, IReadOnlyList<IPerformanceMeasure> measures)
        {
            var builder = new StringBuilder();
            builder.AppendLine($"Total: {FormatMilliseconds(totalTimeInSeconds)}");

            foreach (var measure in measures.OrderByDescending(measure => measure.TotalElapsedSeconds))
            {
                AppendMeasure(builder, configuration, measure, 0);
            }

            return builder.ToString();
        }

        /// <summary>
        /// The chain of measures from the root down to the given one, one per line.
        /// </summary>
        public string FormatBacktrace(IPerformanceMeasure performanceMeasure)
        {
            var chain = new List<IPerformanceMeasure>();
            // Follows Parent until it reaches null, then reverses the chain so the root prints
            // first with no indent, e.g. root, Load and Parse at depths 0, 1 and 2.
            for (var measure = performanceMeasure; measure != null; measure = measure.Parent)
            {
                chain.Add(measure);
            }

            chain.Reverse();

            var builder = new StringBuilder();
            for (int i = 0; i < chain.Count; i++)
            {
                builder.Append(string.Concat(Enumerable.Repeat(Indent, i)));
                builder.AppendLine($"{chain[i].Name} {FormatMilliseconds(chain[i].TotalElapsedSeconds)}");
            }

            return builder.ToString();
        }

        private static void AppendMeasure(StringBuilder builder, PerformanceReportConfiguration configuration, IPerformanceMeasure measure, int depth)
        {
            var elapsed = measure.TotalElapsedSeconds;
            // Skipping a measure hides its whole subtree, including any children.
            if (elapsed < configuration.MinTimeToShowInSeconds)
            {
                return;
            }

            var innerMeasures = measure.InnerMeasures;
            // Own time is the part not covered by children, e.g. 500 ms with children of 300 ms
            // and 120 ms gives 80 ms. For a thread root it is about zero, because the root's
            // length is the sum of its children.
            var ownTime = elapsed - innerMeasures.Sum(inner => inner.TotalElapsedSeconds);

            builder.Append(string.Concat(Enumerable.Repeat(Indent, depth)));
            builder.Append(GetMark(configuration, elapsed));
            builder.Append($"{measure.Name} {FormatMilliseconds(elapsed)}");

            if (measure.TotalTimePercentage.HasValue)
            {
                builder.Append(string.Format(CultureInfo.InvariantCulture, " ({0:0.##}%)", measure.TotalTimePercentage.Value));
            }

            // Own time is shown only for measures that have children, and only when it reaches the
            // configured minimum.
            if (innerMeasures.Count > 0 && ownTime >= configuration.MinOwnTimeToShowInSeconds)
            {
                builder.Append($" own {FormatMilliseconds(ownTime)}");
            }

            if (measure.IsActive)
            {
                builder.Append(" [unfinished]");
            }

            builder.AppendLine();

            foreach (var inner in innerMeasures.OrderByDescending(inner => inner.TotalElapsedSeconds))
            {
                AppendMeasure(builder, configuration, inner, depth + 1);
            }
        }

        private static string GetMark(PerformanceReportConfiguration configuration, double elapsedSeconds)
        {
            // Critical is checked first, so a time over both thresholds gets only "!!".
            if (elapsedSeconds >= configuration.CriticalTimeInSeconds)
            {
                return "!! ";
            }

            return elapsedSeconds >= configuration.ImportantTimeInSeconds ? "! " : string.Empty;
        }

        private static string FormatMilliseconds(double seconds)
        {
            // Converts seconds to milliseconds with at most one decimal, e.g. 0.01234 gives "12.3
            // ms" and 0.5 gives "500 ms".
            return string.Format(CultureInfo.InvariantCulture, "{0:0.#} ms", seconds * 1000);
        }
    }
}
