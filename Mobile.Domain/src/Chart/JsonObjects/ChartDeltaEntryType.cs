/*
 * Kinds of chart delta entries, each with an explicit number and an EnumMember string equal to its
 * own name, plus shorter aliases.
 */
using System.Runtime.Serialization;

namespace Mobile.Domain.Chart.JsonObjects
{
    public enum ChartDeltaEntryType
    {
        /// <summary>
        /// nameof makes each serialized string match the member name, so renaming a member also
        /// changes the wire value.
        /// </summary>
        [EnumMember(Value = nameof(UpdateDrawing))]
        UpdateDrawing = 0,

        [EnumMember(Value = nameof(DeleteDrawing))]
        DeleteDrawing = 1,

        [EnumMember(Value = nameof(UpdateIndicator))]
        UpdateIndicator = 2,

        [EnumMember(Value = nameof(DeleteIndicator))]
        DeleteIndicator = 3,

        [EnumMember(Value = nameof(UpdatePanel))]
        UpdatePanel = 4,

        [EnumMember(Value = nameof(DeletePanel))]
        DeletePanel = 5,

        [EnumMember(Value = nameof(UpdateChartColors))]
        UpdateChartColors = 6,

        [EnumMember(Value = nameof(UpdateChartOptions))]
        UpdateChartOptions = 7,

        [EnumMember(Value = nameof(UpdateGeneralSettings))]
        UpdateGeneralSettings = 8,

        [EnumMember(Value = nameof(UpdateBot))]
        UpdateBot = 9,

        [EnumMember(Value = nameof(DeleteBot))]
        DeleteBot = 10,

        [EnumMember(Value = nameof(UpdateCollection))]
        UpdateCollection = 11,
        /// <summary>
        /// Aliases reuse numbers, so Drawing equals UpdateDrawing (0) and Collection equals
        /// UpdateCollection (11); no Delete member has an alias.
        /// </summary>
        Drawing = UpdateDrawing,
        Indicator = UpdateIndicator,
        ChartPanel = UpdatePanel,
        ChartColors = UpdateChartColors,
        ChartOptions = UpdateChartOptions,
        GeneralSettings = UpdateGeneralSettings,
        CBot = UpdateBot,
        Collection = UpdateCollection,
    }
}
