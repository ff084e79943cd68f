/*
 * Registers the memento's WasCleanedUp property with the mapper under its own name, using a plain
 * getter and setter.
 */
using Core.Mapper.Configuration;

namespace Mobile.Infrastructure.Instrumentation
{
	public class CleanupFileCachesMementoMap : ClassMap<CleanupFileCachesMemento>
	{
		public CleanupFileCachesMementoMap()
		{
			Map(nameof(CleanupFileCachesMemento.WasCleanedUp), t => t.WasCleanedUp, (t, value) => t.WasCleanedUp = value);
		}
	}
}
