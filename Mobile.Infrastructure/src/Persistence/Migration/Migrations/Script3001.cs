/*
 * Migrates saved chart settings so that each indicator whose type id appears in a built-in table
 * ends up with a full, ordered list of line styles. RefreshLineStylesForIndicators finds the chart
 * settings storage and walks its indicators. It matches each indicator's TypeId against the table
 * from GetStoredIndicatorsMetadata and passes the match, with the indicator's saved styles, to
 * RegenerateLineStyles. That helper keeps every saved style whose Type matches a table name and
 * builds default Type, PlotType and Color records for the ones that are missing, following the
 * table's order. The rebuilt list is written back over the indicator's LineStyles key. Storage
 * without chart settings or without indicators passes through unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Mapper;
using Core.Tools;
using Mobile.Infrastructure.Extensions;
using Core.Tools.System;
using Core.Tools.Extensions;
using JetBrains.Annotations;
using Mobile.Infrastructure.Persistence.MementoModels;

namespace Mobile.Infrastructure.Persistence.Migration.Migrations
{
    /// <summary>
    /// All members are static and the class keeps no fields, so the migration needs no instance,
    /// setup or call order beyond handing RefreshLineStylesForIndicators the storage collection to
    /// change.
    /// </summary>
    public class Script3001
    {
        /// <summary>
        /// Entry point of the migration, and the only public member. Each step exits quietly
        /// instead of throwing. If there is no ChartSettingsServiceMemento storage or the
        /// Indicators property is null, nothing changes, and an indicator whose TypeId is not in
        /// the table is skipped. Changes are made in place by assigning each matched indicator's
        /// LineStyles key. The method returns nothing and calls no save, so persisting the storage
        /// collection afterwards is left to the caller.
        /// </summary>
        public static void RefreshLineStylesForIndicators(IStorageCollection storageCollection)
        {
            // Обновление свойств индикаторов на графике
            if (storageCollection.TryGetStorage("ChartSettingsServiceMemento", out var chartSettingsMemento))
            {
                // Indicators is read as a sequence of records addressed by string keys. The null
                // check that follows covers settings that hold no indicator list at all.
                var indicatorsData = chartSettingsMemento.GetEnumerableProperty("Indicators");
                // Returning rather than throwing lets chart settings without indicators pass
                // through the migration untouched.
                if (indicatorsData == null)
                    return;
                // The loop writes into the keys of each record but never adds records to, or
                // removes them from, the sequence it is enumerating.
                foreach (var indicatorData in indicatorsData)
                {
                    // TypeId is cast to string and compared with the table names through
                    // EqualsWithIgnoreCase. GetStoredIndicatorsMetadata allocates a fresh array on
                    // every call, so the whole table is rebuilt once per indicator.
                    // SingleOrDefault returns null when no entry matches and throws if more than
                    // one entry matches the same id.
                    var indicatorTypeId = (string) indicatorData["TypeId"];

                    // Ищем в хранимых метаданных
                    var storedMetadata = GetStoredIndicatorsMetadata()
                        .SingleOrDefault(m => m.Name.EqualsWithIgnoreCase(indicatorTypeId));
                    // A null match means the type has no known line styles, so the indicator is
                    // left exactly as stored, including a missing or null LineStyles value. When
                    // there is a match, an absent LineStyles is first replaced with an empty
                    // array, so the merge below always starts from a sequence.
                    if (storedMetadata != null)
                    {
                        // Хак для тех, у кого стили линий есть, но в пустом состоянии.
                        if(indicatorData.GetEnumerableProperty("LineStyles") == null)
                            indicatorData["LineStyles"] = new IObjectStorage[]{};

                        // The merge is driven by the table, not by what is stored. For an
                        // indicator whose LineStyles was just set to empty, every table style is
                        // generated fresh with its table color and plot type. For an indicator
                        // that already had styles, only the missing names are generated.
                        var storedLineStyles = RegenerateLineStyles(storedMetadata.LineStyles, indicatorData.GetEnumerableProperty("LineStyles"));

                        // The merged list replaces the property value as a whole. Styles that were
                        // already stored are the same objects carried into the new list, so their
                        // contents, including any colors or plot types set earlier, are kept.
                        // Stored styles whose Type is not in the table are not in the new list and
                        // are lost with this assignment.
                        indicatorData["LineStyles"] = storedLineStyles;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the line-style list for one indicator from its table entry and its saved styles.
        /// The output has exactly one element per table style, in table order: the saved record
        /// when one has the same Type, otherwise a newly built record. Example: table styles Main,
        /// Top and Bottom with saved styles Top and Extra give [new Main, saved Top, new Bottom],
        /// and Extra is dropped. NotNull and CanBeNull are JetBrains annotations for static
        /// analysis and add no runtime checks, so a null lineStyles would still fail when the
        /// foreach starts.
        /// </summary>
        [NotNull]
        private static List<DynamicVariantType> RegenerateLineStyles(
            [NotNull] IEnumerable<LineStyleStoredMetadata> lineStyles, 
            [CanBeNull] IEnumerable<DynamicVariantType> storedLineStyles)
        {
            // A new list is built on every call, so the sequence passed in is only read here; the
            // caller decides whether to replace the stored value with this list.
            var result = new List<DynamicVariantType>();
            // The saved styles are materialized once because they are searched once per table
            // style, and enumerating a lazy sequence repeatedly could redo work. A null input
            // becomes an empty array, which sends every table style to the generated branch below.
            var arrayStoredLineStyles = storedLineStyles?.ToArray() ?? new DynamicVariantType[] { };
            
            // Iterating the table instead of the saved styles is what fixes both the order and the
            // membership of the result.
            foreach (var lineStyle in lineStyles)
            {
                // The saved Type is cast to string and compared with the table name using string
                // ==, which is an ordinal, case-sensitive comparison, unlike the
                // EqualsWithIgnoreCase lookup on TypeId. SingleOrDefault throws if two saved
                // styles carry the same Type, so duplicate saved styles stop the migration instead
                // of being merged.
                var hasStored = arrayStoredLineStyles.SingleOrDefault(s => (string) s["Type"] == lineStyle.Name);
                // A saved style takes priority over the table defaults, so a style customized
                // before this migration keeps its values.
                if (hasStored != null)
                {
                    // The saved record is added as it is. Its Color or PlotType keys are not
                    // checked or filled in from the table, so only styles missing by name receive
                    // defaults.
                    result.Add(hasStored);
                    // Skipping the construction below ensures a table style never produces two
                    // entries, one saved and one generated.
                    continue;
                }

                // Color is stored as a nested record with one key per channel, read from the table
                // entry's Argb through A, R, G and B. The byte values are copied straight across
                // without conversion.
                var colorRgb = new DynamicVariantType
                {
                    {"Alpha", lineStyle.Argb.A},
                    {"Red", lineStyle.Argb.R},
                    {"Green", lineStyle.Argb.G},
                    {"Blue", lineStyle.Argb.B}
                };

                // A generated style uses the same Type key that the match above reads, with the
                // table name as its value. Because of this, a later merge finds the record by name
                // and reuses it instead of generating it again. PlotType is copied from the table,
                // and Color holds the nested channel record.
                var styleToStore = new DynamicVariantType
                {
                    {"Type", lineStyle.Name},
                    {"PlotType", lineStyle.PlotType},
                    {"Color", colorRgb}
                };

                // Added at the same position as its table style, which keeps the result aligned
                // with the table order.
                result.Add(styleToStore);
            }

            // Never null. With an empty table style list the result would be empty, and the
            // caller's assignment would leave the indicator with no line styles.
            return result;
        }

        /// <summary>
        /// Returns the built-in table of indicator type ids and their default line styles. Each
        /// call allocates a new array and new lists, so callers that need the table repeatedly pay
        /// for a full rebuild each time, and no state is shared between calls. Each entry pairs a
        /// type id, which is matched against an indicator's TypeId, with an ordered list of styles.
        /// Each style gives the name matched against a saved style's Type, an Argb color and a plot
        /// type number.
        /// </summary>
        private static IndicatorStoredMetadata[] GetStoredIndicatorsMetadata()
        {
            // Entries are written out literally, so supporting another indicator type or style
            // means adding it here. A type id must appear at most once, because the lookup uses
            // SingleOrDefault. Style names are compared with saved Type values exactly, so their
            // spelling and case, such as DI+ or %K, must match what is stored. List order is the
            // order the merged LineStyles list takes. Every Argb.From call here passes 255 as its
            // first argument, and the plot type values in use are 0, 1 and 2.
            return new IndicatorStoredMetadata[]
            {
                new IndicatorStoredMetadata("6bf657a0-760e-4812-b1db-9173e512b8c0",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Main", Argb.From(255, 0, 128, 0), 0),
                        new LineStyleStoredMetadata("Top", Argb.From(255, 255, 0, 0), 0),
                        new LineStyleStoredMetadata("Bottom", Argb.From(255, 0, 0, 255), 0),
                    }
                ),
                 new IndicatorStoredMetadata("59366c08-e342-4657-b30c-79f48538b842",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Result", Argb.From(255, 0, 128, 0), 0),
                    }
                ),
                 new IndicatorStoredMetadata("bcc53904-e029-4028-ac6a-3b8809175faf",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Main", Argb.From(255, 64, 224, 208), 0),
                    }
                ),
                 new IndicatorStoredMetadata("ddaf45d2-b867-4f5c-97e3-5bf49c52f5c4",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Up", Argb.From(255, 64, 224, 208), 0),
                        new LineStyleStoredMetadata("Down", Argb.From(255, 255, 0, 0), 0),
                    }
                ),
                 new IndicatorStoredMetadata("a8c4c848-1d93-4eff-a3d9-c70b86b252cc",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Main", Argb.From(255, 255, 165, 0), 0),
                    }
                ),
                 new IndicatorStoredMetadata("63c30a25-3ce2-4221-a5e8-e94056ec9fe6",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Up", Argb.From(255, 0, 128, 0), 1),
                        new LineStyleStoredMetadata("Down", Argb.From(255, 255, 0, 0), 1),
                    }
                ),
                 new IndicatorStoredMetadata("73202c6a-a2d4-46de-b15d-88eec9fb971d",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Up", Argb.From(255, 0, 128, 0), 1),
                        new LineStyleStoredMetadata("Down", Argb.From(255, 255, 0, 0), 1),
                    }
                ),
                 new IndicatorStoredMetadata("9bcf39ad-b307-46a3-893d-2d7e272bf912",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Main", Argb.From(255, 0, 128, 0), 0),
                        new LineStyleStoredMetadata("Top", Argb.From(255, 0, 128, 0), 0),
                        new LineStyleStoredMetadata("Bottom", Argb.From(255, 0, 128, 0), 0),
                    }
                ),
                 new IndicatorStoredMetadata("9a00d75c-57fc-49ea-8cc9-d13d30812dad",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Main", Argb.From(255, 0, 128, 0), 0),
                    }
                ),
                 new IndicatorStoredMetadata("2969e7a4-bf6d-448a-bd2d-f6c87bdc6543",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Main", Argb.From(255, 255, 165, 0), 0),
                    }
                ),
                 new IndicatorStoredMetadata("6277b72b-4317-4d46-9c30-b375c7e43225",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Main", Argb.From(255, 0, 128, 0), 0),
                    }
                ),
                 new IndicatorStoredMetadata("cff169b4-2a2a-4fa0-a861-5bbcf1fe88cc",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Main", Argb.From(255, 0, 128, 0), 0),
                    }
                ),
                 new IndicatorStoredMetadata("684898ff-c42e-47ea-8760-84a037b72ea7",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("ADX", Argb.From(255, 64, 224, 208), 0),
                        new LineStyleStoredMetadata("DI+", Argb.From(255, 0, 128, 0), 0),
                        new LineStyleStoredMetadata("DI-", Argb.From(255, 255, 0, 0), 0),
                    }
                ),
                 new IndicatorStoredMetadata("19841f6c-6101-4a2c-a493-5269c5c0a9d9",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Top", Argb.From(255, 255, 0, 0), 0),
                        new LineStyleStoredMetadata("Middle", Argb.From(255, 0, 128, 0), 0),
                        new LineStyleStoredMetadata("Bottom", Argb.From(255, 0, 0, 255), 0),
                    }
                ),
                 new IndicatorStoredMetadata("c51dc68e-9a87-4cfb-bf86-a9cf72e502cd",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Main", Argb.From(255, 0, 128, 0), 0),
                    }
                ),
                 new IndicatorStoredMetadata("d61e68f5-b062-44ad-bfdf-746249f7badc",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Main", Argb.From(255, 64, 224, 208), 0),
                    }
                ),
                 new IndicatorStoredMetadata("6ba25916-4f0c-497b-9019-2ed471dbfe6a",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Low", Argb.From(255, 255, 165, 0), 0),
                        new LineStyleStoredMetadata("High", Argb.From(255, 0, 128, 0), 0),
                    }
                ),
                 new IndicatorStoredMetadata("bff88f9f-1ca5-4dcb-85e7-5693689e7c6c",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Main", Argb.From(255, 255, 165, 0), 0),
                    }
                ),
                 new IndicatorStoredMetadata("8c2d9098-1b77-4c30-9df8-d2676aa35459",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Main", Argb.From(255, 255, 165, 0), 0),
                    }
                ),
                 new IndicatorStoredMetadata("73499676-344f-414e-8349-54d5a7bdc1b4",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Tenkan Sen", Argb.From(255, 30, 144, 255), 0),
                        new LineStyleStoredMetadata("Kijun Sen", Argb.From(255, 220, 20, 60), 0),
                        new LineStyleStoredMetadata("Chikou Span", Argb.From(255, 0, 250, 154), 0),
                        new LineStyleStoredMetadata("Senkou Span A", Argb.From(255, 46, 139, 87), 0),
                        new LineStyleStoredMetadata("Senkou Span B", Argb.From(255, 255, 0, 0), 0),
                    }
                ),
                 new IndicatorStoredMetadata("9fc1d190-8204-45e1-8285-b7425e9a2969",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Intercept", Argb.From(255, 255, 165, 0), 0),
                    }
                ),
                new IndicatorStoredMetadata("d6aa090e-612f-46b6-9355-ff41d2972790",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("RSquared", Argb.From(255, 0, 128, 0), 0),
                    }
                ),
                new IndicatorStoredMetadata("0d5c74ad-bfd4-493c-86f1-2c46bc371dd8",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Slope", Argb.From(255, 0, 128, 0), 0),
                    }
                ),
                new IndicatorStoredMetadata("66ea044e-f371-4597-8228-4c99c9841f1a",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Histogram", Argb.From(255, 64, 224, 208), 1),
                        new LineStyleStoredMetadata("MACD", Argb.From(255, 0, 0, 255), 0),
                        new LineStyleStoredMetadata("Signal", Argb.From(255, 255, 0, 0), 0),
                    }
                ),
                new IndicatorStoredMetadata("9bcb857c-e03c-48a4-b22d-9919f9112b38",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Main", Argb.From(255, 64, 224, 208), 1),
                        new LineStyleStoredMetadata("Signal", Argb.From(255, 255, 0, 0), 0),
                    }
                ),
                new IndicatorStoredMetadata("dbcd2437-c569-46d6-8c52-77c12a9da978",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Main", Argb.From(255, 0, 128, 0), 0),
                    }
                ),
                new IndicatorStoredMetadata("b4a88821-1005-4f31-b17f-4c03097b10d9",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Main", Argb.From(255, 0, 128, 0), 0),
                    }
                ),
                new IndicatorStoredMetadata("4e489182-8dfe-4c56-b5a9-8d66f87eaa07",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Main", Argb.From(255, 0, 128, 0), 0),
                    }
                ),
                new IndicatorStoredMetadata("5f914ab5-43e5-455a-a2d4-fa1afbad1c33",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Main", Argb.From(255, 0, 128, 0), 0),
                    }
                ),
                new IndicatorStoredMetadata("a70c70d3-e4cf-4359-9a8c-a5e2ed0007a9",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Main", Argb.From(255, 0, 128, 0), 0),
                    }
                ),
                 new IndicatorStoredMetadata("fcc1fa28-e5b1-45c3-80f3-816b47786373",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Result", Argb.From(255, 0, 128, 0), 0),
                    }
                ),
                 new IndicatorStoredMetadata("849d300a-c0fb-4d8f-a16d-c283ad96524e",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Main", Argb.From(255, 0, 128, 0), 2),
                    }
                ),
                 new IndicatorStoredMetadata("b2be4380-3fde-4e60-ac2b-2a3d7c897f0c",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Main", Argb.From(255, 0, 128, 0), 0),
                    }
                ),
                 new IndicatorStoredMetadata("a55af2bf-a30e-4e8f-925f-ef61c94e7ca2",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Main", Argb.From(255, 0, 128, 0), 0),
                    }
                ),
                 new IndicatorStoredMetadata("0a542a75-0e81-43ba-ae38-815c4efa20c7",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Main", Argb.From(255, 0, 128, 0), 0),
                    }
                ),
                 new IndicatorStoredMetadata("4fd26cbf-94be-455d-803a-2ed6ee9c0d41",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Main", Argb.From(255, 0, 128, 0), 0),
                    }
                ),
                 new IndicatorStoredMetadata("1ae09159-ffb9-420b-9266-9ffd917d019f",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Main", Argb.From(255, 0, 128, 0), 0),
                    }
                ),
                 new IndicatorStoredMetadata("1ac96612-3ac9-403a-afc6-82c4729ffeda",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Main", Argb.From(255, 0, 128, 0), 0),
                    }
                ),
                 new IndicatorStoredMetadata("e4853e46-7461-4e29-8a19-68261b99ecc0",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Main", Argb.From(255, 0, 128, 0), 0),
                    }
                ),
                 new IndicatorStoredMetadata("29912cc3-a806-4650-8d85-6e5bc6587e30",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Main", Argb.From(255, 64, 224, 208), 0),
                    }
                ),
                 new IndicatorStoredMetadata("09442a06-9e9d-4796-a057-07649a9edb01",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Main", Argb.From(255, 255, 165, 0), 0),
                    }
                ),
                 new IndicatorStoredMetadata("5227eb65-27c2-462a-8ad8-c7aa2d3614ca",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("%D", Argb.From(255, 255, 0, 0), 0),
                        new LineStyleStoredMetadata("%K", Argb.From(255, 0, 128, 0), 0),
                    }
                ),
                 new IndicatorStoredMetadata("07959e7e-c04b-4228-9c12-44202177eafc",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Main", Argb.From(255, 0, 128, 0), 0),
                    }
                ),
                 new IndicatorStoredMetadata("5f636f92-acdd-4312-b8b8-f406aaedd7ed",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Main", Argb.From(255, 64, 224, 208), 0),
                    }
                ),
                 new IndicatorStoredMetadata("5e1b4028-4b4f-4fa2-8af6-60128b49446f",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Main", Argb.From(255, 0, 128, 0), 0),
                    }
                ),
                 new IndicatorStoredMetadata("8731e035-041f-43d2-b8dd-effabae8b186",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Main", Argb.From(255, 64, 224, 208), 0),
                    }
                ),
                 new IndicatorStoredMetadata("5a749598-7b0b-42c8-bede-9ac513232708",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Main", Argb.From(255, 0, 128, 0), 0),
                    }
                ),
                 new IndicatorStoredMetadata("6eec7bd3-e1b6-4f89-969a-75ab49fcac56",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Main", Argb.From(255, 255, 165, 0), 0),
                    }
                ),
                 new IndicatorStoredMetadata("4c273b0e-f579-4d34-89b9-7f47074dc67d",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Main", Argb.From(255, 0, 128, 0), 0),
                    }
                ),
                 new IndicatorStoredMetadata("26a77bf0-6944-47fc-99c6-26692e192181",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Main", Argb.From(255, 0, 128, 0), 0),
                    }
                ),
                 new IndicatorStoredMetadata("c096a446-dd0e-4a77-ba4e-b3b5bc7d4821",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Main", Argb.From(255, 0, 128, 0), 0),
                    }
                ),
                 new IndicatorStoredMetadata("b258f926-b59f-481a-a070-5a155c2e72bb",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Main", Argb.From(255, 0, 128, 0), 0),
                    }
                ),
                 new IndicatorStoredMetadata("86ca9bcc-cdf5-4d22-b5ad-557dc290839c",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Main", Argb.From(255, 0, 128, 0), 0),
                    }
                ),
                 new IndicatorStoredMetadata("2f54ed02-91d8-4f86-9ca6-f85690668c31",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Main", Argb.From(255, 0, 128, 0), 0),
                    }
                ),
                 new IndicatorStoredMetadata("e39266f4-8311-4f81-99bb-e8973d7fd759",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Main", Argb.From(255, 0, 128, 0), 0),
                    }
                ),
                 new IndicatorStoredMetadata("aa733eb2-5f1d-4958-acdd-229c8c1e297f",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Main", Argb.From(255, 64, 224, 208), 0),
                    }
                ),
                 new IndicatorStoredMetadata("344660e2-13d6-4326-a97d-20576fc93316",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Main", Argb.From(255, 64, 224, 208), 0),
                    }
                ),
                 new IndicatorStoredMetadata("c69394c0-b272-4222-af45-ebfd1884651c",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Main", Argb.From(255, 0, 128, 0), 0),
                    }
                ),
                 new IndicatorStoredMetadata("b1689df3-6af2-47f7-a5ee-ba503aa8e962",
                    new List<LineStyleStoredMetadata>
                    {
                        new LineStyleStoredMetadata("Main", Argb.From(255, 0, 128, 0), 0),
                    }
                ),
            };
        }
    }
}
