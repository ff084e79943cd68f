/*
 * An immutable snapshot of the horizontal mapping state: the anchor coordinate, the visible end
 * index, the zoom parameters and the last available data index. DateTimeTransformationCalculator
 * reads this state to convert between bar indices, pixels and times.
 */
using System;
using Core.Tools.Threading.Asserts;

namespace Mobile.ViewModels.Chart
{
    public sealed class DateTimeTransformation : IDateTimeTransformation
    {
        /// <summary>
        /// This instance may only be created on the UI thread, and the assertion checks that.
        /// </summary>
        public DateTimeTransformation(ChartXCoordinate xCoordinate, int endIndex, IZoomParameters zoomParameters, int endOfAvailableDataIndex)
        {
            ThreadAssert.IsUI();
            XCoordinate = xCoordinate;
            EndIndex = endIndex;
            ZoomParameters = zoomParameters;
            EndOfAvailableDataIndex = endOfAvailableDataIndex;
        }

        public int EndIndex { get; }
        public ChartXCoordinate XCoordinate { get; }
        public IZoomParameters ZoomParameters { get; }

        public int EndOfAvailableDataIndex { get; }

        /// <summary>
        /// Two snapshots are equal when all four values match. ZoomParameters is compared through
        /// its own Equals, and the hash uses the same four values, so hashing and equality stay
        /// consistent.
        /// </summary>
        private bool Equals(DateTimeTransformation other)
        {
            return EndIndex == other.EndIndex && XCoordinate.Equals(other.XCoordinate) && ZoomParameters.Equals(other.ZoomParameters) &&
                EndOfAvailableDataIndex == other.EndOfAvailableDataIndex;
        }

        public override bool Equals(object obj)
        {
            return ReferenceEquals(this, obj) || obj is DateTimeTransformation other && Equals(other);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(EndIndex, XCoordinate, ZoomParameters, EndOfAvailableDataIndex);
        }
    }
}
