/*
 * Persisted root record flagging that the What's New screen has already been pushed, mapped under
 * the IsShown key.
 */
using Core.Mapper.Configuration;
using Mobile.Domain.Persistence;

namespace Mobile.Infrastructure.Services.WhatsNew
{
	public class WhatsNewMemento : IRootMemento
	{
		public bool IsShown { get; set; }
	}

	public class WhatsNewMementoMap : ClassMap<WhatsNewMemento>
	{
		public WhatsNewMementoMap()
		{
			Map(nameof(WhatsNewMemento.IsShown), m => m.IsShown, (m, value) => m.IsShown = value);
		}
	}
}
