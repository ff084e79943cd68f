using System;

namespace Mobile.Domain.Copy.Roi
{
    /// <summary>One point of a return-on-investment series; a value (the ROI extremum reads it before it is set).</summary>
    public struct Roi
    {
        public Roi(DateTime time, double roiValueInPercent)
        {
            Time = time;
            RoiValueInPercent = roiValueInPercent;
        }

        public DateTime Time { get; }

        public double RoiValueInPercent { get; }
    }
}
