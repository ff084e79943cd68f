/*
 * Cross-broker kind of demo account properties storage; it adds no members.
 */
namespace Mobile.ViewModels.CreateAccount.Demo
{
	public interface ICrossBrokerCreateDemoAccountPropertiesStorage : ICreateDemoAccountPropertiesStorage
	{
	}
}
