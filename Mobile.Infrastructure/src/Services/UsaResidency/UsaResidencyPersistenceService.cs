/*
 * Exposes the residency answer held in the injected memento. Setting it changes only the in-memory
 * memento, and callers save through IPersistenceService themselves.
 */
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Services.UsaResidency
{
	[Export(InstanceKind.PerThread, typeof(IUsaResidencyPersistenceService))]
	public class UsaResidencyPersistenceService : IUsaResidencyPersistenceService
	{
		private readonly UsaResidencyMemento _memento;

		public UsaResidencyPersistenceService(UsaResidencyMemento memento)
		{
			_memento = memento;
		}

		public bool? IsUserFromUsa
		{
			get { return _memento.IsUserFromUsa; }
			set { _memento.IsUserFromUsa = value; }
		}
	}
}
