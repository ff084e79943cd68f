/*
 * Declares a repository filter over indicator metadata whose matching pattern is set through
 * SetPattern.
 */
using Mobile.AlgoModel.Metadata;
using Mobile.Domain.Repositories.Collections.Filtering;

namespace Mobile.ViewModels.Chart.IndicatorList.AddIndicator
{
    public interface IIndicatorFilter : IRepositoryItemsFilter<IndicatorMetadata>
    {
        void SetPattern(string pattern);
    }
}
