/*
 * Sets the Weak magnet type as the stored MagnetType on every per-Pellaro chart settings item and
 * on every stored drawing. The two helpers run one after the other and each checks its own
 * storage. A missing chart settings memento therefore does not stop the drawings from being
 * updated.
 */
using System.Collections.Generic;
using Core.Mapper;
using Core.Tools;
using JetBrains.Annotations;
using Mobile.Infrastructure.Extensions;
using Mobile.ViewModels.Chart.Extensions;
using MagnetType = Mobile.Domain.Drawings.Magnet.MagnetType;

namespace Mobile.Infrastructure.Persistence.Migration.Migrations
{
    public class Script4602
    {
        /// <summary>
        /// Both helpers write this value, so changing it changes both.
        /// </summary>
        private const Domain.Drawings.Magnet.MagnetType DefaultMagnetType = MagnetType.Weak;

        [UsedImplicitly]
        public static void SetWeakMagnetAsDefaultForDrawings(IStorageCollection storageCollection)
        {
            SetWeakMagnetAsDefaultInChartSettings(storageCollection);
            SetWeakMagnetAsDefaultForAllDrawings(storageCollection);
        }

        private static void SetWeakMagnetAsDefaultInChartSettings(IStorageCollection storageCollection)
        {
            if (!storageCollection.TryGetStorage("ChartSettingsServicePerPellaroMemento", out var perPellaroMemento))
            {
                return;
            }

            if (!(perPellaroMemento["Items"] is Dictionary<long, IObjectStorage> items))
            {
                return;
            }

            foreach (var itemValue in items.Values)
            {
                // Written unconditionally, replacing whatever magnet type the item had.
                itemValue.SetData("MagnetType", DefaultMagnetType);
            }
        }
        
        private static void SetWeakMagnetAsDefaultForAllDrawings(IStorageCollection storageCollection)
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
                // Every drawing gets it, whatever its Type and current value.
                drawing["MagnetType"] = DefaultMagnetType;
            }
        }
    }
}
