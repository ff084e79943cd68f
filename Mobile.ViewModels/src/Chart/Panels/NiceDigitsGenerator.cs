/*
 * Produces price-scale grid line values. GetLines rejects empty, inverted or infinite-step inputs,
 * returning just minValue for them. GetNiceStepSize snaps the requested spacing to the closer of
 * two neighbouring values in a 1, 2, 2.5, 5 times power-of-ten sequence starting at ten to the
 * minus scalePrecision. GenerateGridLinePrices then walks multiples of that step across the range.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Tools.Application.Instrumentation.Log;

namespace Mobile.ViewModels.Chart.Panels;

public static class NiceDigitsGenerator
{
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(@"NiceDigitsGenerator");

    public static double[] GetLines(double optimalStep, double minValue, double maxValue, int scalePrecision)
    {
        if (Math.Abs(minValue - maxValue) < double.Epsilon)
        {
            return new[]
            {
                minValue
            };
        }

        if (minValue > maxValue)
        {
            _logger.Info("Min price: {0}. Max price: {1}.", minValue, maxValue);
            _logger.Warn("Max price must be greater than Min price.");

            return new[]
            {
                minValue
            };
        }

        if (double.IsInfinity(optimalStep))
        {
            _logger.Warn("OptimalStep can not be Infinity");

            return new[]
            {
                minValue
            };
        }

        var niceStepSize = GetNiceStepSize(optimalStep, scalePrecision);

        return GenerateGridLinePrices(minValue, maxValue, niceStepSize, scalePrecision).ToArray();
    }

    private static IEnumerable<double> GenerateGridLinePrices(double minValue, double maxValue, double stepSize, int scalePrecision)
    {
        // Starts at the first multiple of the step at or above minValue: with min 1.13, max 1.9
        // and step 0.25, it yields 1.25, 1.5 and 1.75.
        minValue = Math.Ceiling(minValue / stepSize) * stepSize;
        var current = minValue;

        while (current <= maxValue)
        {
            yield return current;
            // Rounding to scalePrecision digits keeps floating-point error from accumulating
            // across steps.
            current = Math.Round(stepSize + current, scalePrecision);
        }
    }

    public static double GetNiceStepSize(double optimalStep, int scalePrecision)
    {
        var previousDigit = 0d;

        foreach (var digit in GetNiceDigits(scalePrecision))
        {
            if (digit > optimalStep)
            {
                // Picks whichever neighbour has the smaller ratio to optimalStep. For 0.3 at
                // precision 2, 0.25 and 0.5 bracket it, and 0.3/0.25 = 1.2 is not above 0.5/0.3 ≈
                // 1.67, so 0.25 wins.
                return optimalStep / previousDigit > digit / optimalStep ? digit : previousDigit;
            }

            previousDigit = digit;
        }

        throw new Exception("Steps are finished!");
    }

    private static IEnumerable<double> GetNiceDigits(int scalePrecision)
    {
        var step = Math.Pow(10, checked(0 - scalePrecision));
        var lastDigit = true;

        while (true)
        {
            yield return step;
            yield return step * 2;

            // 2.5 is skipped only in the first decade, so precision 2 yields 0.01, 0.02, 0.05,
            // 0.1, 0.2, 0.25, 0.5, 1, and so on.
            if (!lastDigit)
            {
                yield return step * 2.5;
            }

            yield return step * 5;

            lastDigit = false;
            step *= 10;
        }
    }
}
