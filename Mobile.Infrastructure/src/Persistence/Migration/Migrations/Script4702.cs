/*
 * Rewrites the saved indicator parameter values in the per-Pellaro chart settings memento. Each
 * value becomes a DynamicVariantType entry that carries a type name and the original value. For
 * every chart state in Items, each indicator's Parameters.Values dictionary is rebuilt as a new
 * dictionary and swapped in. GetValueTypeFullName chooses the type name that is recorded.
 */
using System.Collections.Generic;
using Core.Mapper;
using Mobile.Infrastructure.Extensions;
using Mobile.Infrastructure.Persistence.MementoModels;
using Newtonsoft.Json.Linq;

namespace Mobile.Infrastructure.Persistence.Migration.Migrations
{
    public class Script4702
    {
        public static void ConvertIndicatorValuesFromObjectToModel(IStorageCollection storageCollection)
        {
            if (!storageCollection.TryGetStorage("ChartSettingsServicePerPellaroMemento", out var storage))
            {
                return;
            }

            var chartSettingsServicePerPellaroMemento = storage.GetDictionaryProperty<long>("Items");

            foreach (var chartScreenSharedState in chartSettingsServicePerPellaroMemento)
            {
                var indicators = chartScreenSharedState.GetEnumerableProperty("Indicators");

                foreach (var indicatorMementoContainer in indicators)
                {
                    var parameters = indicatorMementoContainer.GetChild("Parameters");

                    // Indicators without Parameters, or whose Values is not a Dictionary<string,
                    // object>, are skipped unchanged.
                    var values = parameters?["Values"] as Dictionary<string, object>;
                    if (values != null)
                    {
                        // Entries go into a new dictionary, which then replaces Values, so the
                        // dictionary being enumerated is never modified during the loop.
                        var newValues = new Dictionary<string, object>();
                        foreach (var (valueName, value) in values)
                        {
                            var typeFullName = GetValueTypeFullName(value);
                            var newValue = new DynamicVariantType
                            {
                                {"TypeFullName", typeFullName},
                                {"Value", value}
                            };

                            newValues.Add(valueName, newValue);
                        }

                        parameters["Values"] = newValues;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the runtime type's full name, except that decimal is recorded as double and long
        /// as int. For example, 14L gives System.Int32, while the stored Value stays the long 14.
        /// </summary>
        private static string GetValueTypeFullName(object value)
        {
            var typeFullName = value.GetType().FullName;
            if (value is decimal)
            {
                typeFullName = typeof(double).FullName;
            }

            if (value is long)
            {
                typeFullName = typeof(int).FullName;
            }

            return typeFullName;
        }
    }
}
