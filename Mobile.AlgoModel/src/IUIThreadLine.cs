/*
 * A line with a line type and parameters, plus an Updated event.
 */
using System;
using Mobile.AlgoModel.Indicators;
using Mobile.Domain.Chart;

namespace Mobile.AlgoModel
{
    public interface IUIThreadLine : ILineTypeHolder
    {
        LineParameters LineParameters { get; }

        event Action Updated;
    }
}
