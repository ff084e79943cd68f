/*
 * Fills in default levels for stored Fibonacci retracement drawings that have none. A drawing
 * qualifies when its Type contains FibonacciRetracementMemento and its Levels are missing or
 * empty. Each such drawing gets one displayed level per value in _levels. Drawings that already
 * have at least one level keep theirs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Mapper;
using Mobile.Infrastructure.Extensions;
using Core.Tools;
using JetBrains.Annotations;
using Mobile.Domain.Chart;

namespace Mobile.Infrastructure.Persistence.Migration.Migrations
{
    public class Script3202
    {
        /// <summary>
        /// Eighteen level ratios in ascending order, from 0.0 to 2.618. GenerateLevels keeps this
        /// order.
        /// </summary>
        private static readonly double[] _levels = {0.0, 0.114, 0.236, 0.380, 0.500, 0.618, 0.707, 0.764, 0.886, 1.0, 1.128, 1.236, 1.270, 1.382, 1.500, 1.618, 1.764, 2.618};

        [UsedImplicitly]
        public static void AddLevelsForFibonacciRetracement(IStorageCollection storageCollection)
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
                    var levels = drawing.GetEnumerableProperty("Levels");
                    if (levels == null || !levels.Any())
                    {
                        drawing["Levels"] = GenerateLevels();
                    }
                }
            }
        }

        private static List<DynamicVariantType> GenerateLevels()
        {
            // Every generated level starts with IsDisplayed set to true. Each drawing gets a new
            // list, so drawings do not share level objects.
            return _levels.Select(level => new DynamicVariantType
            {
                {"IsDisplayed", true},
                {"Percentage", level}
            }).ToList();
        }
    }
}
