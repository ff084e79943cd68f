/*
 * Turns a stored indicator line entry back into a line style by pairing it with the metadata line
 * whose JSON property name matches the entry's key.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Tools.Extensions;
using Mobile.AlgoModel.Indicators.LineStyles;
using Mobile.AlgoModel.Metadata;
using Mobile.Domain.Chart.JsonObjects;

namespace Mobile.ViewModels.Chart.Settings
{
    public static class IndicatorLineJsonExtensions
    {
        public static IndicatorLineStyle ToIndicatorLineStyle(this KeyValuePair<string, IndicatorLineJson> lineJson,
            IIndicatorMetadata indicatorMetadata)
        {
            // Single throws when no metadata line matches the key, and also when more than one
            // does.
            var lineMetadata = indicatorMetadata.Lines.Single(l => l.JsonPropertyName == lineJson.Key);

            var color = lineJson.Value.Color.NotNull(null);
            var strokeType = lineJson.Value.Stroke;
            // A stored entry without a width gets thickness 1.
            var thickness = lineJson.Value.Width ?? 1;
            return new IndicatorLineStyle(lineMetadata, color, (int)strokeType, thickness);
        }
    }
}
