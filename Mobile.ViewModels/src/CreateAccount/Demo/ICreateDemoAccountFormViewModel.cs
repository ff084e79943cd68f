/*
 * Demo account form: the shared account form plus a deposit amount input.
 */
namespace Mobile.ViewModels.CreateAccount.Demo
{
	public interface ICreateDemoAccountFormViewModel : ICreateAccountFormViewModel
	{
		IDepositViewModel DepositViewModel { get; }
	}
}
