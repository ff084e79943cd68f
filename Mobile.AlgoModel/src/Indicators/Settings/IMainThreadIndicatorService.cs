using System;
using Core.Tools.System;
using Mobile.AlgoModel.Metadata;
using Mobile.Domain.Repositories.Collections;

namespace Mobile.AlgoModel.Indicators.Settings
{
    /// <summary>
    /// The indicators of one chart and their panels, changed on the main thread.
    /// </summary>
    public interface IMainThreadIndicatorService : IDisposable
    {
        IRepositoryItems<IMainThreadIndicatorGroup> IndicatorGroups { get; }

        void AddIndicator(IndicatorMetadata metadata);

        void UpdateParameterValue(string instanceId, string jsonPropertyName, object value);

        void UpdateLineColor(string instanceId, string lineType, Argb color);

        void UpdateLineDash(string instanceId, string lineType, int lineDash);

        void UpdateLineWidth(string instanceId, string lineType, int lineWidth);

        /// <summary>Moves the indicator into the group, next to targetInstanceId when given.</summary>
        void MoveToGroup(string instanceId, string groupId, string targetInstanceId);

        void MoveToNewGroup(string instanceId);

        void UpdateGroupSortOrder(string groupId, int sortOrder);

        void RemoveIndicator(string instanceId);

        void RemoveGroup(string groupId);

        void UpdateMainPanelHeightPercentage(decimal heightPercentage);
    }
}
