/*
 * Asynchronously shows the investment selection for a strategy id and resolves to an IFollower.
 */
using System.Threading.Tasks;
using Mobile.Domain.Copy.Followers;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.SelectInvestment
{
	public interface ISelectInvestmentDialogService
	{
		Task<IFollower> Show(long strategyId);
	}
}
