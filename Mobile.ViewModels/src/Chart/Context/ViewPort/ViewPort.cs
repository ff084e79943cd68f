/*
 * Holds the horizontal viewport state of a chart, written by the viewport controller and read by
 * listeners. It has two events, one that carries the set of changed fields and one for size
 * changes.
 */
using System;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Exceptions;
using Core.Tools.Extensions;
using Core.Tools.Performance;
using Mobile.AlgoModel.DataManager;
using Mobile.Domain.TestInstrumentation;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.ViewModels.Chart.Context.ViewPort
{
    public class ViewPort : IViewPort
    {
        public int RecordCount { get; set; }

        public int VisibleRecordCount { get; set; }

        public int MaxVisibleIndex { get; set; }

        public int DefaultStartIndex { get; set; }

        public int MaxEndXIndexToScrollTo { get; set; }

        public bool AtTheRightestPosition { get; set; }

        /// <summary>
        /// Mirrors RecordCount, so the available data ends at the current record count.
        /// </summary>
        [Exposed]
        public int EndOfAvailableDataIndex => RecordCount;

        public event Action<ViewPortFields> Changed;

        public event Action SizeChanged;

        /// <summary>
        /// Starts at index 0 until the controller stores a coerced position.
        /// </summary>
        public ChartXCoordinate XCoordinate { get; set; } = new ChartXCoordinate(0, 0);

        /// <summary>
        /// Each raise runs inside a trace measurement, so handler time counts toward it.
        /// </summary>
        public void RaiseChanged(ViewPortFields changedFields)
        {
            using (SystemTrace.Measure())
            {
                Changed.Raise(changedFields);
            }
        }

        public void RaiseSizeChanged()
        {
            using (SystemTrace.Measure())
            {
                SizeChanged.Raise();
            }
        }
    }
}
