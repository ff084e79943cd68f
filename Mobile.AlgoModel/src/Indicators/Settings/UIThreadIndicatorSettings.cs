/*
 * Holds a UI-thread copy of one indicator's settings. The explicit `IMutableIndicatorSettings`
 * members replace the sort order, parameter values or line styles, and each raises its own event
 * for UI listeners.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Tools.Extensions;
using Mobile.AlgoModel.Indicators.LineStyles;
using Mobile.AlgoModel.Metadata;

namespace Mobile.AlgoModel.Indicators.Settings
{
    public class UIThreadIndicatorSettings : IUIThreadIndicatorSettings
    {
        public UIThreadIndicatorSettings(IIndicatorMetadata metadata,
                                         string instanceId,
                                         IReadOnlyDictionary<string, object> parameterValues,
                                         IReadOnlyList<IndicatorLineStyle> lineStyles, int sortOrder)
        {
            Metadata = metadata;
            InstanceId = instanceId;
            ParameterValues = parameterValues;
            LineStyles = lineStyles;
            SortOrder = sortOrder;
        }

        void IMutableIndicatorSettings.UpdateSortOrder(int sortOrder)
        {
            SortOrder = sortOrder;
            // Unlike the main-thread settings, a sort-order change here raises an event.
            SortOrderChanged.Raise();
        }

        void IMutableIndicatorSettings.UpdateParameterValues(Dictionary<string, object> parameterValues)
        {
            ParameterValues = parameterValues;

            ParameterValuesUpdated.Raise();
        }

        void IMutableIndicatorSettings.UpdateStyle(IIndicatorLineStyle updatedLineStyle)
        {
            // The list is rebuilt, and `StyleUpdated` is raised even when no entry matched.
            LineStyles = LineStyles.Select(sourceLineStyle => CreateIndicatorLineStyle(updatedLineStyle, sourceLineStyle)).ToList();

            StyleUpdated.Raise();
        }

        private static IIndicatorLineStyle CreateIndicatorLineStyle(IIndicatorLineStyle updatedLineStyle, IIndicatorLineStyle sourceLineStyle)
        {
            // A matching entry is replaced by a new style built from the update, while every other
            // entry is kept as the same object. For example, with lines A and B, updating A yields
            // a new A and the original B.
            return ReferenceEquals(updatedLineStyle.Metadata, sourceLineStyle.Metadata) ? new IndicatorLineStyle(updatedLineStyle.Metadata, updatedLineStyle.Argb, updatedLineStyle.LineDash, updatedLineStyle.LineWidth) : sourceLineStyle;
        }

        public IIndicatorMetadata Metadata { get; }
        public string InstanceId { get; }
        public IReadOnlyDictionary<string, object> ParameterValues { get; private set; }
        public IReadOnlyList<IIndicatorLineStyle> LineStyles { get; private set; }

        public event Action ParameterValuesUpdated;
        public event Action StyleUpdated;
        public int SortOrder { get; private set; }
        public event Action SortOrderChanged;
    }
}
