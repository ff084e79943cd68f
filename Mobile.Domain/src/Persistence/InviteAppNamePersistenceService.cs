namespace Mobile.Domain.Persistence
{
    /// <summary>
    /// Keeps the invite app's name in its memento; a set is saved at once.
    /// </summary>
    public class InviteAppNamePersistenceService : IInviteAppNamePersistenceService
    {
        private readonly IPersistenceService _persistenceService;

        public InviteAppNamePersistenceService(IPersistenceService persistenceService)
        {
            _persistenceService = persistenceService;
        }

        public string InviteAppName
        {
            get => _persistenceService.GetMementoBy<InviteAppNameMemento>().InviteAppName;
            set
            {
                _persistenceService.GetMementoBy<InviteAppNameMemento>().InviteAppName = value;
                _persistenceService.SaveMementoByTypeAsync(typeof(InviteAppNameMemento));
            }
        }
    }
}
