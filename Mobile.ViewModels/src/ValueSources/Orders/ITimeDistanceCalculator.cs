/*
 * Computes the distance between two times and returns it as a TimeDistance value.
 */
using System;

namespace Mobile.ViewModels.ValueSources.Orders
{
    public interface ITimeDistanceCalculator
    {
        TimeDistance Calculate(DateTime frm, DateTime to);
    }
}
