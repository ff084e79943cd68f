/*
 * Creates default persisted settings for an indicator instance from its metadata.
 */
using Mobile.AlgoModel.Metadata;

namespace Mobile.ViewModels.Chart.Settings
{
    public interface IDefaultIndicatorSettingsMementoFactory
    {
        IndicatorSettingsMemento Create(string instanceGuid, IndicatorMetadata metadata);
    }
}
