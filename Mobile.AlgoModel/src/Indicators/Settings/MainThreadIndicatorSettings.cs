/*
 * Holds the main-thread state of one indicator instance: metadata, id, parameter values, line
 * styles and two sort orders. The `IMutableIndicatorSettings` members replace parameters or styles
 * as whole values and raise the matching event. The sort-order setters raise no event, and
 * `ParentSortOrder` is kept by the owning group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Tools.Extensions;
using Mobile.AlgoModel.Indicators.LineStyles;
using Mobile.AlgoModel.Metadata;

namespace Mobile.AlgoModel.Indicators.Settings
{
    public class MainThreadIndicatorSettings : IMainThreadIndicatorSettings
    {
        public MainThreadIndicatorSettings(IIndicatorMetadata metadata, string instanceId, IReadOnlyDictionary<string, object> parameterValues, IReadOnlyList<IndicatorLineStyle> lineStyles, int sortOrder, int parentSortOrder)
        {
            Metadata = metadata;
            InstanceId = instanceId;
            ParameterValues = parameterValues;
            LineStyles = lineStyles;
            SortOrder = sortOrder;
            ParentSortOrder = parentSortOrder;
        }

        public IIndicatorMetadata Metadata { get; }
        public string InstanceId { get; }
        public IReadOnlyDictionary<string, object> ParameterValues { get; private set; }
        public IReadOnlyList<IIndicatorLineStyle> LineStyles { get; private set; }

        public event Action ParameterValuesUpdated;
        public event Action StyleUpdated;

        public void UpdateSortOrder(int sortOrder)
        {
            SortOrder = sortOrder;
        }

        public int ParentSortOrder { get; private set; }

        public void UpdateParentSortOrder(int parentSortOrder)
        {
            ParentSortOrder = parentSortOrder;
        }

        public int SortOrder { get; private set; }

        /// <summary>
        /// Same effect as the public `UpdateSortOrder`; neither raises an event.
        /// </summary>
        void IMutableIndicatorSettings.UpdateSortOrder(int sortOrder)
        {
            SortOrder = sortOrder;
        }

        void IMutableIndicatorSettings.UpdateParameterValues(Dictionary<string, object> parameterValues)
        {
            // The caller's dictionary is stored as given before `ParameterValuesUpdated` is
            // raised.
            ParameterValues = parameterValues;

            ParameterValuesUpdated.Raise();
        }

        void IMutableIndicatorSettings.UpdateStyle(IIndicatorLineStyle lineStyle)
        {
            // Rebuilds every style as a new object, keeping each entry's own metadata. Only the
            // entry whose `Metadata` is the same instance as `lineStyle.Metadata` takes the new
            // color, dash and width. For example, with lines A and B, an update carrying A's
            // metadata changes A and copies B unchanged. When no entry matches, all entries are
            // copied and `StyleUpdated` is still raised.
            LineStyles = LineStyles.Select(ls => new IndicatorLineStyle(ls.Metadata,
                                                                        ReferenceEquals(lineStyle.Metadata, ls.Metadata) ? lineStyle.Argb : ls.Argb,
                                                                        ReferenceEquals(lineStyle.Metadata, ls.Metadata) ? lineStyle.LineDash : ls.LineDash,
                                                                        ReferenceEquals(lineStyle.Metadata, ls.Metadata) ? lineStyle.LineWidth : ls.LineWidth))
                                   .ToList();

            StyleUpdated.Raise();
        }
    }
}
