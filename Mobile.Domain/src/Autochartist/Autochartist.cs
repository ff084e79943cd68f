/*
 * Holds one pattern result immutably: the constructor copies twenty arguments into get-only
 * properties, and nothing changes them afterward. Type and Interval are plain value types. The
 * other numeric measures and the end time are nullable, so absent measurements stay null rather
 * than becoming zero.
 */
using System;

namespace Mobile.Domain.Autochartist
{
    public class Autochartist : IAutochartist
    {
        public Autochartist(AutochartistType type, int interval, string symbol, string url, DateTime? utcPatternEndTime,
            int? direction, int? length, double? volumeIncrease, double? predictionPriceFrom, string pattern,
            string trendChange, long? initialTrend, long? uniformity, long? breakout, int? quality, long? clarity,
            double? resistanceLevel, double? timeSymmetry, double? priceSymmetry, AutochartistTargets targets)
        {
            Type = type;
            Interval = interval;
            Symbol = symbol;
            Url = url;
            // Stored as given; apart from the Utc prefix, nothing converts or checks the
            // DateTimeKind.
            UtcPatternEndTime = utcPatternEndTime;
            Direction = direction;
            Length = length;
            VolumeIncrease = volumeIncrease;
            PredictionPriceFrom = predictionPriceFrom;
            Pattern = pattern;
            TrendChange = trendChange;
            InitialTrend = initialTrend;
            Uniformity = uniformity;
            Breakout = breakout;
            Quality = quality;
            Clarity = clarity;
            ResistanceLevel = resistanceLevel;
            TimeSymmetry = timeSymmetry;
            PriceSymmetry = priceSymmetry;
            Targets = targets;
        }

        /// <summary>
        /// Property order differs from constructor parameter order, so positional arguments must
        /// follow the constructor.
        /// </summary>
        public AutochartistType Type { get; }
        public int? Direction { get; }
        public int? Quality { get; }
        public int Interval { get; }
        public string Symbol { get; }
        public int? Length { get; }
        public DateTime? UtcPatternEndTime { get; }
        public string Url { get; }
        public string Pattern { get; }
        public string TrendChange { get; }
        public double? PredictionPriceFrom { get; }
        public double? VolumeIncrease { get; }
        public long? InitialTrend { get; }
        public long? Uniformity { get; }
        public long? Breakout { get; }
        public long? Clarity { get; }
        public double? TimeSymmetry { get; }
        public double? PriceSymmetry { get; }
        public double? ResistanceLevel { get; }
        public AutochartistTargets Targets { get; }
    }
}
