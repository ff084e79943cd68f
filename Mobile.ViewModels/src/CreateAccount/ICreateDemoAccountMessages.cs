/*
 * Create-account messages for demo accounts; it adds no members of its own.
 */
namespace Mobile.ViewModels.CreateAccount
{
	public interface ICreateDemoAccountMessages : ICreateAccountMessages
	{
	}
}
