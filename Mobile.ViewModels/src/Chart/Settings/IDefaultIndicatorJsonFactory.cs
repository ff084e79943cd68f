/*
 * Builds an IndicatorJson for an indicator from a guid string and its metadata.
 */
using Mobile.AlgoModel.Metadata;
using Mobile.Domain.Chart.JsonObjects;

namespace Mobile.ViewModels.Chart.Settings
{
    public interface IDefaultIndicatorJsonFactory
    {
        IndicatorJson Create(string guid, IndicatorMetadata metadata);
    }
}
