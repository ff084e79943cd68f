/*
 * Resets the line styles of the stored Forecast indicator so that it carries exactly one style
 * named Forecast. The step finds the indicator in ChartSettingsServiceMemento by comparing TypeId
 * with ForecastGuid, ignoring case. It then makes sure LineStyles exists. Finally it replaces
 * LineStyles with the single-entry list from RegenerateLineStyles, which is seeded with the style
 * from GetForecastDefaultLineStyle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Mapper;
using Core.Tools;
using Mobile.Infrastructure.Extensions;
using Core.Tools.Extensions;
using Core.Tools.System;
using JetBrains.Annotations;
using Mobile.Infrastructure.Persistence.MementoModels;

namespace Mobile.Infrastructure.Persistence.Migration.Migrations
{
    public class Script3201
    {
        private const string ForecastGuid = "29831555-9242-4D71-BE7D-7A1A5CA0A74B";

        [UsedImplicitly]
        public static void RefreshLineStyleForForecastIndicator(IStorageCollection storageCollection)
        {
            if (!storageCollection.TryGetStorage("ChartSettingsServiceMemento", out var chartSettingsServiceStorage))
            {
                return;
            }

            var indicators = chartSettingsServiceStorage.GetEnumerableProperty("Indicators");
            // A null Indicators list, or no matching indicator, leaves forecastIndicator null,
            // which ends the step.
            var forecastIndicator = indicators?.SingleOrDefault(m => (m["TypeId"] as string).EqualsWithIgnoreCase(ForecastGuid));
            if (forecastIndicator == null)
            {
                return;
            }

            if (forecastIndicator.GetEnumerableProperty("LineStyles") == null)
            {
                // A missing list is stored as an empty array before it is read again for the
                // regeneration below.
                forecastIndicator["LineStyles"] = new IObjectStorage[0];
            }

            var updatedLines = RegenerateLineStyles(GetForecastDefaultLineStyle(), forecastIndicator.GetEnumerableProperty("LineStyles"));
            
            forecastIndicator["LineStyles"] = updatedLines;
        }
        
        /// <summary>
        /// Returns a one-element list either way. If a stored style's Type equals the default's
        /// Name, that style is kept as is, colour included. Otherwise a new entry is built from the
        /// default's Name, PlotType and the A, R, G, B parts of its Argb. Other stored styles are
        /// not part of the result.
        /// </summary>
        private static List<DynamicVariantType> RegenerateLineStyles(LineStyleStoredMetadata lineStyle, [CanBeNull] IEnumerable<DynamicVariantType> storedLineStyles)
        {
            var existedLine = storedLineStyles?.SingleOrDefault(s => (string) s["Type"] == lineStyle.Name);
            if (existedLine != null)
            {
                return new List<DynamicVariantType>
                {
                    existedLine,
                };
            }

            var storage = new DynamicVariantType
            {
                {"Type", lineStyle.Name},
                {"PlotType", lineStyle.PlotType},
                {
                    "Color", new DynamicVariantType
                    {
                        {"Alpha", lineStyle.Argb.A},
                        {"Red", lineStyle.Argb.R},
                        {"Green", lineStyle.Argb.G},
                        {"Blue", lineStyle.Argb.B}
                    }
                }
            };

            return new List<DynamicVariantType>
            {
                storage
            };
        }

        private static LineStyleStoredMetadata GetForecastDefaultLineStyle()
        {
            // The default style has the name Forecast, the colour built by Argb.From, and plot
            // type 0.
            return new LineStyleStoredMetadata("Forecast", Argb.From(0xFF, 0xFF, 165, 0), 0);
        }
    }
}
