/*
 * Registers the memento's Token property by name, with its getter and setter, for persistence
 * mapping.
 */
using Core.Mapper.Configuration;

namespace Mobile.Infrastructure.Pushes.Token.Holder
{
	public class PushTokenHolderMementoMap : ClassMap<PushTokenHolderMemento>
	{
		public PushTokenHolderMementoMap()
		{
			Map(nameof(PushTokenHolderMemento.Token),
				t => t.Token, (t, value) => t.Token = value);
		}
	}
}
