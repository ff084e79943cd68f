/*
 * Demo account creation page: a page with an analytic id, asynchronous initialization and
 * validation that exposes the demo form it hosts.
 */
using Mobile.Domain.Async;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.CreateAccount.Demo
{
	public interface ICreateDemoAccountViewModel : IPageViewModel, IAnalyticIdProvider, IAsyncInitialization, IViewModelWithValidation
	{
		ICreateDemoAccountFormViewModel FormViewModel { get; }
	}
}
