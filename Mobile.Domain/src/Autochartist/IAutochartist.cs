using System;

namespace Mobile.Domain.Autochartist
{
    /// <summary>
    /// One Autochartist pattern of a symbol. Nullable values are absent when the service did not
    /// send them.
    /// </summary>
    public interface IAutochartist
    {
        AutochartistType Type { get; }

        /// <summary>Zero or above for an upward pattern, negative for a downward one.</summary>
        int? Direction { get; }

        int? Quality { get; }

        /// <summary>Bar interval of the pattern, in minutes.</summary>
        int Interval { get; }

        int? Length { get; }

        DateTime? UtcPatternEndTime { get; }

        string Url { get; }

        string Pattern { get; }

        string TrendChange { get; }

        double? PredictionPriceFrom { get; }

        double? VolumeIncrease { get; }

        long? InitialTrend { get; }

        long? Uniformity { get; }

        long? Breakout { get; }

        long? Clarity { get; }

        double? TimeSymmetry { get; }

        double? PriceSymmetry { get; }

        double? ResistanceLevel { get; }

        AutochartistTargets Targets { get; }
    }
}
