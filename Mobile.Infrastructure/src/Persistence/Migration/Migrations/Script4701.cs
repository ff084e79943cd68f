/*
 * Caps the saved opacity percentages in the drawings memento at 60, if the memento is present.
 * Rectangle and triangle entries have OpacityPercent clamped. Text entries have
 * BackgroundColorOpacityPercent clamped. Any other drawing type is left alone.
 */
using Core.Mapper;
using Mobile.Infrastructure.Extensions;

namespace Mobile.Infrastructure.Persistence.Migration.Migrations
{
    public class Script4701
    {
        public static void SetCorrectOpacity(IStorageCollection storageCollection)
        {
            // Nothing is migrated when the memento or its drawings list is absent.
            if (!storageCollection.TryGetStorage("AllDrawingsMemento", out var storage))
            {
                return;
            }

            var drawings = storage.GetEnumerableProperty("Drawings");

            if (drawings == null)
            {
                return;
            }

            foreach (var drawing in drawings)
            {
                var drawingType = drawing["Type"];
                if (drawingType != null)
                {
                    // Type is matched by substring, so any type string containing one of these
                    // names counts.
                    if (((string)drawingType).Contains("RectangleMemento") ||
                        ((string)drawingType).Contains("TriangleMemento"))
                    {
                        var opacityPercent = drawing["OpacityPercent"];
                        // Only a boxed int above 60 is rewritten; e.g. 85 becomes 60, while 60,
                        // 40, a missing value or a non-int value stays as it is.
                        if (opacityPercent is int oop && oop > 60)
                        {
                            drawing["OpacityPercent"] = 60;
                        }
                    }
                    else if (((string)drawingType).Contains("TextMemento"))
                    {
                        var backgroundColorOpacityPercent = drawing["BackgroundColorOpacityPercent"];
                        if (backgroundColorOpacityPercent is int ocop && ocop > 60)
                        {
                            drawing["BackgroundColorOpacityPercent"] = 60;
                        }
                    }
                }
            }
        }
    }
}
