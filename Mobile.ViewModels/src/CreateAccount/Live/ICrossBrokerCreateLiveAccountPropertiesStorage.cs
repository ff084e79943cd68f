/*
 * Cross-broker kind of live account properties storage; it adds no members.
 */
namespace Mobile.ViewModels.CreateAccount.Live
{
	public interface ICrossBrokerCreateLiveAccountPropertiesStorage : ICreateLiveAccountPropertiesStorage
	{
	}
}
