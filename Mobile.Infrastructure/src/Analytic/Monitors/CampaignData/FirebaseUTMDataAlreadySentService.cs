/*
 * Keeps a persisted flag recording whether Firebase UTM data has been sent. The flag lives in the
 * injected memento; MarkAsAlreadySent sets it and starts a save through the persistence service
 * without awaiting that save.
 */
using Core.Container.Attributes;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Persistence;
using Mobile.ViewModels.Services.Analytic.Monitors;

namespace Mobile.Infrastructure.Analytic.Monitors.CampaignData;

[Export(InstanceKind.SingleInstance, typeof(IFirebaseUTMDataAlreadySentService))]
public class FirebaseUTMDataAlreadySentService : IFirebaseUTMDataAlreadySentService
{
    private readonly FirebaseUTMDataAlreadySentMemento _memento;
    private readonly IPersistenceService _persistenceService;

    public FirebaseUTMDataAlreadySentService(FirebaseUTMDataAlreadySentMemento memento, IPersistenceService persistenceService)
    {
        // This service must be constructed on the main thread.
        ThreadAssert.IsMain();
        _memento = memento;
        _persistenceService = persistenceService;
    }

    public bool IsAlreadySent => _memento.IsAlreadySent;

    public void MarkAsAlreadySent()
    {
        _memento.IsAlreadySent = true;
        _persistenceService.SaveAsync();
    }
}
