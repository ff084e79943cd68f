/*
 * Supplies the text for a failed account creation.
 */
namespace Mobile.ViewModels.CreateAccount
{
	public interface ICreateAccountMessages
	{
		string CanNotCreateAccount { get; }
	}
}
