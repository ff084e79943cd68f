/*
 * Create-account messages for live accounts; it adds no members of its own.
 */
namespace Mobile.ViewModels.CreateAccount
{
	public interface ICreateLiveAccountMessages : ICreateAccountMessages
	{
	}
}
