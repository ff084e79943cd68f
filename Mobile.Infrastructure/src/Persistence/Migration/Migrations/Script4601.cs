/*
 * For every per-Pellaro chart settings item whose stored Options is an int, passes that value to
 * AddFlagIfNeeded with EnableDrawingDragVibration. The result is written back through SetData.
 */
using System.Collections.Generic;
using Core.Mapper;
using Mobile.Infrastructure.Extensions;
using Mobile.ViewModels.Chart.Extensions;
using JetBrains.Annotations;

namespace Mobile.Infrastructure.Persistence.Migration.Migrations
{
    public class Script4601
    {
        [UsedImplicitly]
        public static void AddDefaultVibrationOptionForDrawings(IStorageCollection storageCollection)
        {
            if (!storageCollection.TryGetStorage("ChartSettingsServicePerPellaroMemento", out var perPellaroMemento))
            {
                return;
            }

            // Missing Items, or Items of another dictionary type, end the step.
            if (!(perPellaroMemento["Items"] is Dictionary<long, IObjectStorage> items))
            {
                return;
            }

            foreach (var itemValue in items.Values)
            {
                var option = itemValue.GetData("Options");
                // The pattern match skips items with no Options or with a value that is not an
                // int.
                if (option is int optionValue)
                {
                    itemValue.SetData("Options", ((Mobile.Domain.Chart.ChartOption) optionValue).AddFlagIfNeeded(Mobile.Domain.Chart.ChartOption.EnableDrawingDragVibration, true));
                }
            }
        }
    }
}
