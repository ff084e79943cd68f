/*
 * Clears the opacity of stored rectangle drawings that are not filled. Filled rectangles and other
 * drawing types are left alone.
 */
using System;
using System.Linq;
using Core.Mapper;
using Mobile.Infrastructure.Extensions;
using Mobile.ViewModels.Chart.Extensions;
using JetBrains.Annotations;

namespace Mobile.Infrastructure.Persistence.Migration.Migrations
{
    public class Script4503
    {
        [UsedImplicitly]
        public static void FixRectangleOpacity(IStorageCollection storageCollection)
        {
            if (!storageCollection.TryGetStorage("AllDrawingsMemento", out var allDrawingsStorage))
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
                // Drawings are matched by a Type string containing RectangleMemento; all others
                // are skipped.
                var isRectangle = type != null && ((string)type).Contains("RectangleMemento");
                if (!isRectangle)
                {
                    continue;
                }
                
                var fillAreaWithColor = drawing["FillAreaWithColor"];
                var opacityPercent = drawing["OpacityPercent"];
                // Both values must be present before the casts run. FillAreaWithColor false with
                // OpacityPercent 40 becomes 0. FillAreaWithColor true with 40, or false with 0, is
                // unchanged.
                if (fillAreaWithColor != null && opacityPercent != null 
                    && (int)opacityPercent > 0 && (bool)fillAreaWithColor == false)
                {
                    drawing["OpacityPercent"] = 0;
                }
            }
        }
    }
}
