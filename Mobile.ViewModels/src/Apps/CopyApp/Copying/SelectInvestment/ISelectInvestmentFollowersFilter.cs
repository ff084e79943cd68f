using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Repositories.Collections.Filtering;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.SelectInvestment
{
    /// <summary>
    /// Followers that let one broker into the select-investment dialog.
    /// </summary>
    public interface ISelectInvestmentFollowersFilter : IRepositoryItemsFilter<IFollower>
    {
    }
}
