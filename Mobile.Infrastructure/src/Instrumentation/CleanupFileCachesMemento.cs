/*
 * Holds the single flag telling whether the file-cache cleanup has already run.
 */
using Mobile.Domain.Persistence;

namespace Mobile.Infrastructure.Instrumentation
{
	public class CleanupFileCachesMemento : IRootMemento
	{
		public bool WasCleanedUp { get; set; }
	}
}
