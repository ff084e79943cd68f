/*
 * Mutable settings for one indicator output line. Indicator instances match their data series on
 * Type.
 */
using Core.Tools.System;
using Mobile.Domain.Chart;


namespace Mobile.AlgoModel.Metadata
{
    public class LineMetadata
    {
        public string Type { get; set; }

        public float Thickness { get; set; }

        public Argb Argb { get; set; }

        public string TargetProperty { get; set; }

        public PlotType PlotType { get; set; }

        public bool IsUsedInAutoScale { get; set; }

        public string JsonPropertyName { get; set; }
    }
}
