/*
 * Computes one average from a sequence of latency values.
 */
using System.Collections.Generic;

namespace Mobile.Domain.Latency
{
    public interface IAverageLatencyCalculator
    {
        double GetAverage(IEnumerable<double> values);
    }
}
