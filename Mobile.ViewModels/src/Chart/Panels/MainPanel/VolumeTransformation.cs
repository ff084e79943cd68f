/*
 * Computes a volume bar's vertical position by scaling each volume against the largest tick volume
 * in an inclusive index range, fitted to a fixed height.
 */
using Mobile.Domain.DataSeries;

namespace Mobile.ViewModels.Chart.Panels.MainPanel
{
    public class VolumeTransformation
    {
        private readonly double _height;
        private readonly double _maxValue;

        public VolumeTransformation(IReadOnlyDataSeries<double> tickVolume, int startIndex, int endIndex, double height)
        {
            _height = height;
            _maxValue = CalculateMaxValue(tickVolume, startIndex, endIndex);
        }

        private static double CalculateMaxValue(IReadOnlyDataSeries<double> tickVolume, int startIndex, int endIndex)
        {
            // Starting at zero means an empty range, or one with no positive volume, yields a
            // maximum of 0.
            var maxValue = 0.0;

            for (var i = startIndex; i <= endIndex; i++)
            {
                var volume = tickVolume[i];
                if (volume > maxValue)
                    maxValue = volume;
            }

            return maxValue;
        }

        public double GetVerticalOffsetFromBottom(double volume)
        {
            // With no positive volume to scale against, the full height is returned instead of
            // dividing by zero.
            if (_maxValue == 0) return _height;
            var height = volume / _maxValue * _height;
            // Example: height 100, maximum 200 and volume 50 give a bar height of 25 and a result
            // of 75.
            return _height - height;
        }
    }
}
