using Core.Mapper.Configuration;
using Mobile.Infrastructure.Server.Connection.CId.Authentication;

namespace Mobile.Infrastructure.Server.PersistingMechanism
{
	/// <summary>
	/// Registers the maps of the server layer's mementos that MementoMapModule does not hold.
	/// </summary>
	public class ServerMementoMapModule : MapModule
	{
		public ServerMementoMapModule()
		{
			Register(() => new CIdLoginMementoMap());
			Register(() => new CIdUserProfileMementoMap());
			Register(() => new CIdUserProfileRibbonRuleMementoMap());
			Register(() => new CIdUserProfileRibbonRuleActionMementoMap());
		}
	}
}
