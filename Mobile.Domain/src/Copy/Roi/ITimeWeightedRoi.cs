using System;

namespace Mobile.Domain.Copy.Roi
{
    /// <summary>
    /// A time-weighted return on investment at one time, in percent (12.5 is 12.5%).
    /// </summary>
    public interface ITimeWeightedRoi
    {
        DateTime Time { get; }

        decimal Value { get; }
    }
}
