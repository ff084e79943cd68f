using System;

namespace Mobile.Domain.Copy.Roi
{
    /// <summary>One point of a return-on-investment series.</summary>
    public class Roi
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
