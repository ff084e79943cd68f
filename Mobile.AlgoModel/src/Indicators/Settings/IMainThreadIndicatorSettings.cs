/*
 * Main-thread view of one indicator's settings: metadata, instance id, parameter values, line
 * styles, and its own and parent sort orders. It has events for parameter and style updates and
 * inherits the mutators.
 */
using System;
using System.Collections.Generic;
using Mobile.AlgoModel.Indicators.LineStyles;
using Mobile.AlgoModel.Metadata;

namespace Mobile.AlgoModel.Indicators.Settings
{
    public interface IMainThreadIndicatorSettings : IMutableIndicatorSettings, ISortOrder
    {
        IIndicatorMetadata Metadata { get; }

        string InstanceId { get; }

        IReadOnlyDictionary<string, object> ParameterValues { get; }

        IReadOnlyList<IIndicatorLineStyle> LineStyles { get; }

        int ParentSortOrder { get; }

        event Action ParameterValuesUpdated;

        event Action StyleUpdated;

        void UpdateParentSortOrder(int parentSortOrder);
    }
}
