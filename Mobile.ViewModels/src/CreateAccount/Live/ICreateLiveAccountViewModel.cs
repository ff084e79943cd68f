/*
 * Live account creation page: like the demo page it has an analytic id, async initialization and
 * validation, and it adds tutorial support around its live form.
 */
using Mobile.Domain.Async;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Tutorial;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.CreateAccount.Live
{
	public interface ICreateLiveAccountViewModel : IPageViewModel, IAnalyticIdProvider, IAsyncInitialization, IViewModelWithValidation, IViewModelWithTutorial
	{
		ICreateLiveAccountFormViewModel FormViewModel { get; }
	}
}
