/*
 * Creates a select-investment context for the strategy id, pushes a dialog view model built on
 * that context, and returns the context's task. The context is the only link between the dialog
 * and the caller. Whatever completes its TaskCompletionSource decides what the awaiting caller
 * receives.
 */
using System.Threading.Tasks;
using Core.Container;
using Mobile.Domain.Copy.Followers;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.SelectInvestment
{
	/// <summary>
	/// Opens the select-investment dialog for a strategy; the returned task is the dialog context's
	/// result (the chosen follower, or cancelled).
	/// </summary>
	public class SelectInvestmentDialogService : ISelectInvestmentDialogService
	{
		private readonly IFactory<long, ISelectInvestmentContext> _selectInvestmentContextFactory;
		private readonly IFactory<ISelectInvestmentContext, ISelectInvestmentDialogFragmentViewModel> _dialogViewModelFactory;
		private readonly INavigationService _navigationService;

		public SelectInvestmentDialogService(IFactory<long, ISelectInvestmentContext> selectInvestmentContextFactory,
		                                     IFactory<ISelectInvestmentContext, ISelectInvestmentDialogFragmentViewModel> dialogViewModelFactory,
		                                     INavigationService navigationService)
		{
			_selectInvestmentContextFactory = selectInvestmentContextFactory;
			_dialogViewModelFactory = dialogViewModelFactory;
			_navigationService = navigationService;
		}

		public Task<IFollower> Show(long strategyId)
		{
			ISelectInvestmentContext context = _selectInvestmentContextFactory.Create(strategyId);
			// Push is called before the task is returned, so the dialog is already requested when
			// the caller starts awaiting.
			_navigationService.Push(_dialogViewModelFactory.Create(context));
			// Nothing in this method completes the task; it stays pending until the context's
			// source is completed elsewhere.
			return context.TaskCompletionSource.Task;
		}
	}
}
