/*
 * Works out how many axis labels fit in a container, how to space them, and how many to keep so
 * the steps come out round.
 */
using System;
using System.Collections.Generic;


namespace Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes
{
    public class LabelDistanceCalculator
    {
        /// <summary>
        /// n labels need n sizes plus n-1 gaps, which gives n ≤ (container + gap) / (size + gap).
        /// For size 40, gap 10 and container 300: 310 / 50 = 6.2, so 6.
        /// </summary>
        public static int CalculateVisibleLabelCount(double maxLabelSize, float containerSize, double minimumDistanceBetweenLabels)
        {
            var singleLabelSizeWithMargin = maxLabelSize + minimumDistanceBetweenLabels;
            return (int)((containerSize + minimumDistanceBetweenLabels) / singleLabelSizeWithMargin);
        }

        /// <returns>Margin or zero if label count less or equals 1.</returns>
        public static double CalculateMarginBetweenLabels(float containerSize, double labelSize, int labelCount)
        {
            if (labelCount <= 1)
                return 0;
            // Spreads the leftover space over the gaps: 300 minus 6 × 40 gives 60, and over 5 gaps
            // that is 12.
            return (containerSize - labelCount * labelSize) / (labelCount - 1);
        }

        /// <summary>
        /// Tries division counts from availableLabelCount down to 4 and returns the count plus one,
        /// because i intervals need i + 1 labels. For delta 100 and 6 available, 5 divides evenly,
        /// so the result is 6.
        /// </summary>
        public static int FindBetterVisibleLabelCount(double delta, int availableLabelCount)
        {
            if (delta <= 0)
                return availableLabelCount;
            var wholeNumber = FindWholeNumber(delta, availableLabelCount);
            if (wholeNumber != null)
                return wholeNumber.Value + 1;

            // If no count divides evenly, a count is accepted when the step at least has a
            // terminating decimal. For delta 7 and 5 available, 7 / 5 = 1.4, so the result is 6.
            var number = FindNumberWithEndedRemainder(delta, availableLabelCount);
            if (number != null)
                return number.Value + 1;


            return availableLabelCount;
        }


        static int? FindNumberWithEndedRemainder(double delta, int availableLabelCount)
        {
            for (var i = availableLabelCount; 3 < i; i--)
            {
                if (HasEndedRemainder((decimal)delta, i))
                    return i;
            }

            return null;
        }


        /// <summary>
        /// Long division on the remainder: it is 0 when the quotient terminates. The set stops the
        /// loop once a remainder repeats, which means the decimal recurs.
        /// </summary>
        static bool HasEndedRemainder(decimal dividend, int divisor)
        {
            var remainder = dividend % divisor;
            var seen = new HashSet<decimal>();
            while (remainder != 0 && seen.Add(remainder))
                remainder = remainder * 10 % divisor;
            return remainder == 0;
        }


        static int? FindWholeNumber(double delta, int availableLabelCount)
        {
            for (var i = availableLabelCount; 3 < i; i--)
            {
                var result = Math.Round(delta / i, MidpointRounding.AwayFromZero) * i;
                if (delta == result)
                    return i;
            }

            return null;
        }
    }
}
