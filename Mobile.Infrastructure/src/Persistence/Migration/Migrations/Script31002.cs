/*
 * Gives every level of each stored Fibonacci retracement drawing a fresh InstanceId. The step
 * walks the Drawings of AllDrawingsMemento and picks those whose Type string contains
 * FibonacciRetracementMemento. For each one it replaces the Levels list with copies built by
 * GenerateLevels. Drawings with no levels, or an empty list, are left as they are.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Mapper;
using Mobile.Infrastructure.Extensions;
using Core.Tools;
using JetBrains.Annotations;
using Mobile.ViewModels.Chart.Extensions;

namespace Mobile.Infrastructure.Persistence.Migration.Migrations
{
    public class Script31002
    {
        private static readonly string _percentagePropertyName = "Percentage";
        private static readonly string _isDisplayedPropertyName = "IsDisplayed";

        [UsedImplicitly]
        public static void AddLevelIdsForFibonacciRetracement(IStorageCollection storageCollection)
        {
             if (!storageCollection.TryGetStorage("AllDrawingsMemento", out DynamicVariantType allDrawingsStorage))
             {
                 return;
             }

             var drawings = allDrawingsStorage.GetEnumerableProperty("Drawings");
             if (drawings == null)
             {
                 return;
             }

             foreach (var drawing in drawings)
             {
                 var type = drawing["Type"];
                 var isFibonacciRetracement = type != null && ((string)type).Contains("FibonacciRetracementMemento");
                 if (isFibonacciRetracement)
                 {
                     // Materialised with ToArray so that the emptiness check and GenerateLevels
                     // work over the same fixed array.
                     var levels = drawing.GetEnumerableProperty("Levels")?.ToArray();
                     if (levels != null && levels.Any())
                     {
                         drawing["Levels"] = GenerateLevels(levels);
                     }
                 }
             }
        }

        /// <summary>
        /// Builds one new level per old level, copying only IsDisplayed and Percentage, so any
        /// other key on an old level is not carried over. Each copy gets its own Guid.NewGuid()
        /// value, so the ids differ even when percentages are equal.
        /// </summary>
        private static List<DynamicVariantType> GenerateLevels(IEnumerable<DynamicVariantType> levels)
        {
            return levels.Select(level => new DynamicVariantType
            {
                {_isDisplayedPropertyName, level[_isDisplayedPropertyName]},
                {_percentagePropertyName, level[_percentagePropertyName]},
                {"InstanceId", Guid.NewGuid()}
            }).ToList();
        }
    }
}
