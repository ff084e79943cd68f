/*
 * Main-thread indicator list that callers change by adding from metadata, removing by instance id,
 * or editing one line's color, dash or width, or one parameter value; lines are addressed by
 * instance id plus line type.
 */
using System;
using Core.Tools.System;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.AlgoModel.Metadata;
using Mobile.Domain.Repositories.Collections;

namespace Mobile.ViewModels.Chart.Settings
{
    public interface IMainThreadIndicatorService : IDisposable
    {
        IRepositoryItems<IMainThreadIndicatorSettings> Indicators { get; }
        
        void AddIndicator(IndicatorMetadata metadata);
        void Remove(string instanceId);
        
        void UpdateLineColor(string indicatorInstanceId, string lineType, Argb argb);
        void UpdateLineDash(string indicatorInstanceId, string lineType, int lineDash);
        void UpdateLineWidth(string indicatorInstanceId, string lineType, int lineWidth);
        
        void UpdateParameterValue(string indicatorInstanceId, string parameterName, object parameterValue);
    }
}
