/*
 * Supplies the table of storage migration scripts. Each script is keyed by a ScriptVersion built
 * from a combined number and mapped to a static method that edits an IStorageCollection in place.
 * A new dictionary is built on every GetScripts call, and no script is run here. Keys come from
 * NumberScriptVersionParser, so two numbers that parse to equal versions collide just like equal
 * numbers do.
 */
using System;
using System.Collections.Generic;
using Mobile.Infrastructure.Persistence.Migration.Migrations;

namespace Mobile.Infrastructure.Persistence.Migration
{
    /// <summary>
    /// Each script class is named after its combined version number (Script4702 is 4.7.2).
    /// </summary>
    public class MigrationScripts : IMigrationScriptsProvider
    {
        /// <summary>
        /// Each value is a method group converted to Action&lt;IStorageCollection&gt;, so a script
        /// must be a static void method taking only the storage collection.
        /// </summary>
        public Dictionary<ScriptVersion, Action<IStorageCollection>> GetScripts()
        {
            // The collection initializer calls Add for each entry, so two entries with equal
            // versions throw ArgumentException when GetScripts runs. A Dictionary does not promise
            // to enumerate in insertion order, so the order of this list is not a run order by
            // itself.
            return new Dictionary<ScriptVersion, Action<IStorageCollection>>
            {
                { NumberScriptVersionParser.BuildFromCombinedNumber(3001), Script3001.RefreshLineStylesForIndicators },
                { NumberScriptVersionParser.BuildFromCombinedNumber(3201), Script3201.RefreshLineStyleForForecastIndicator },
                { NumberScriptVersionParser.BuildFromCombinedNumber(3202), Script3202.AddLevelsForFibonacciRetracement },
                { NumberScriptVersionParser.BuildFromCombinedNumber(3701), Script3701.UpdateTargetsOptionToBeOnByDefault },
                { NumberScriptVersionParser.BuildFromCombinedNumber(3702), Script3702.MigrateHubLoginMementoToCidLoginMemento },
                { NumberScriptVersionParser.BuildFromCombinedNumber(3801), Script3801.UpdatePositionsAndOrdersOptionToBeOnByDefault },
                { NumberScriptVersionParser.BuildFromCombinedNumber(3802), Script3802.SetDefaultShiftParameterValueForIndicators },
                { NumberScriptVersionParser.BuildFromCombinedNumber(4301), Script4301.MigrateAutochartistPersistenceServiceMemento },
                { NumberScriptVersionParser.BuildFromCombinedNumber(4302), Script4302.MigrateStrategySorting },
                { NumberScriptVersionParser.BuildFromCombinedNumber(4401), Script4401.TurnOnPriceAlerts },
                { NumberScriptVersionParser.BuildFromCombinedNumber(4402), Script4402.RemoveCacheFolder },
                { NumberScriptVersionParser.BuildFromCombinedNumber(4403), Script4403.UpdateDefaultRoiPeriodForCopyFilter },
                { NumberScriptVersionParser.BuildFromCombinedNumber(4501), Script4501.MigrateLastLoggedInUserInformationToPerPellaro },
                { NumberScriptVersionParser.BuildFromCombinedNumber(4502), Script4502.RemoveOldCacheFolders },
                { NumberScriptVersionParser.BuildFromCombinedNumber(4503), Script4503.FixRectangleOpacity },
                { NumberScriptVersionParser.BuildFromCombinedNumber(4601), Script4601.AddDefaultVibrationOptionForDrawings },
                { NumberScriptVersionParser.BuildFromCombinedNumber(4602), Script4602.SetWeakMagnetAsDefaultForDrawings },
                { NumberScriptVersionParser.BuildFromCombinedNumber(4603), Script4603.SetFibonacciLevelsLineParameters },
                { NumberScriptVersionParser.BuildFromCombinedNumber(4701), Script4701.SetCorrectOpacity },
                { NumberScriptVersionParser.BuildFromCombinedNumber(4702), Script4702.ConvertIndicatorValuesFromObjectToModel },
                { NumberScriptVersionParser.BuildFromCombinedNumber(5002), Script5002.MigrateDefaultOrderStakesAndVolumes },
                { NumberScriptVersionParser.BuildFromCombinedNumber(5003), Script5003.MigrateDrawingsEnums },
                { NumberScriptVersionParser.BuildFromCombinedNumber(31001), Script31001.AddTutorialMemento },
                { NumberScriptVersionParser.BuildFromCombinedNumber(31002), Script31002.AddLevelIdsForFibonacciRetracement },
                { NumberScriptVersionParser.BuildFromCombinedNumber(31003), Script31003.UpdateChartSettingsServiceMemento },
                { NumberScriptVersionParser.BuildFromCombinedNumber(31104), Script31104.ExtractMobileChartFramePeriodMemento },
                { NumberScriptVersionParser.BuildFromCombinedNumber(31105), Script31105.TurnOnIndicatorTitles },
                { NumberScriptVersionParser.BuildFromCombinedNumber(31107), Script31107.UpdateDisabledForFrSymbolStateToUnknownState },
                { NumberScriptVersionParser.BuildFromCombinedNumber(31108), Script31108.AddTimestampToRecentlyUsedIndicators },
                { NumberScriptVersionParser.BuildFromCombinedNumber(31109), Script31109.MigrateChartParametersToPerPellaroParameters },
            };
        }
    }
}
