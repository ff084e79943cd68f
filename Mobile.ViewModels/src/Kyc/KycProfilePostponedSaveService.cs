/*
 * Batches profile saves. Callers invoke PostponedSave, which feeds a deferred event created with a
 * three-second minimum delay and a limit of five scheduled ticks; when that event fires, the
 * repository's Save runs. Dispose detaches the handler before disposing the event.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.ProfileManagement;

namespace Mobile.ViewModels.Kyc
{
    [Export(InstanceKind.Single, typeof(IKycProfilePostponedSaveService))]
    public class KycProfilePostponedSaveService : IKycProfilePostponedSaveService, IDisposable
    {
        private const int MaxScheduledTickCount = 5;

        private static readonly TimeSpan _minDelay = 3.Seconds();

        private readonly IKycProfileRepository _kycProfileRepository;
        private readonly IDeferredEvent _saveDeferredEvent;

        public KycProfilePostponedSaveService(IKycProfileRepository kycProfileRepository,
            IDeferredEventsFactory deferredEventsFactory)
        {
            _kycProfileRepository = kycProfileRepository;
            _saveDeferredEvent = deferredEventsFactory.Create(_minDelay, MaxScheduledTickCount);

            _saveDeferredEvent.Raised += OnPostponedSaveRaised;
        }

        public void PostponedSave()
        {
            // Each call only requests a raise; the deferred event decides when Raised actually
            // fires.
            _saveDeferredEvent.RaiseIfNeeded();
        }

        private void OnPostponedSaveRaised()
        {
            _kycProfileRepository.Save();
        }

        public void Dispose()
        {
            _saveDeferredEvent.Raised -= OnPostponedSaveRaised;
            _saveDeferredEvent.Dispose();
        }
    }
}
