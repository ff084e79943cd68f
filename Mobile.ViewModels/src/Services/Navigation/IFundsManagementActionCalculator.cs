/*
 * Works out, asynchronously and with cancellation, which FundsManagementAction applies for the
 * given untyped parameters.
 */
using Core.Tools.Cancellation;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Services.Navigation
{
	public interface IFundsManagementActionCalculator
	{
		Task<FundsManagementAction> GetAvailableFundsManagementAction(object parameters, IPublicCancellationToken publicCancellationToken);
	}
}
