/*
 * Copies a Fibonacci retracement drawing's own Color, LineDash and LineWidth down to each of its
 * levels that lacks them. Drawings are found in AllDrawingsMemento by a Type string containing
 * FibonacciRetracementMemento. Levels that already have a value keep it.
 */
using System;
using System.Linq;
using Core.Mapper;
using Mobile.Infrastructure.Extensions;
using Mobile.ViewModels.Chart.Extensions;
using JetBrains.Annotations;

namespace Mobile.Infrastructure.Persistence.Migration.Migrations
{
    public class Script4603
    {
        [UsedImplicitly]
        public static void SetFibonacciLevelsLineParameters(IStorageCollection storageCollection)
        {
            if (!storageCollection.TryGetStorage("AllDrawingsMemento", out var allDrawingsStorage))
            {
                return;
            }

            var allDrawings = allDrawingsStorage.GetEnumerableProperty("Drawings");
            if (allDrawings is null)
            {
                return;
            }

            foreach (var drawing in allDrawings)
            {
                var type = drawing["Type"];
                // The type pattern skips drawings whose Type is missing or is not a string.
                if (!(type is string typeString && typeString.Contains("FibonacciRetracementMemento")))
                {
                    continue;
                }

                var storedColor = drawing["Color"];
                var storedLineDash = drawing["LineDash"];
                var storedLineWidth = drawing["LineWidth"];
                // A drawing missing any one of the three values is skipped as a whole, so none of
                // its levels gets a partial set.
                if (storedColor is null || storedLineDash is null || storedLineWidth is null)
                {
                    continue;
                }

                var levels = drawing.GetEnumerableProperty("Levels");
                if (levels is null)
                {
                    continue;
                }

                foreach (var level in levels)
                {
                    // Each field is filled on its own: a level that has a Color but no LineWidth
                    // keeps its Color and takes the drawing's width.
                    if (level["Color"] is null)
                    {
                        level["Color"] = storedColor;
                    }
                    if (level["LineDash"] is null)
                    {
                        level["LineDash"] = storedLineDash;
                    }
                    if (level["LineWidth"] is null)
                    {
                        level["LineWidth"] = storedLineWidth;
                    }
                }
            }
        }
    }
}
