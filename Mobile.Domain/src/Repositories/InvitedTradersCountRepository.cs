using System;
using System.Threading;
using Core.Protobuf.Social;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Mobile.Domain.Invite;
using Mobile.Domain.Persistence;
using Mobile.Domain.Persistence.Initialization;

namespace Mobile.Domain.Repositories
{
    /// <summary>
    /// The count of active traders the user invited, asked from the server each time the CId connection gets ready or
    /// the server tells of a newly invited trader, and kept per user; the badge shows those invited since the user last looked (ResetLocalCounter, saved at once), and is
    /// empty when there are none.
    /// </summary>
    public class InvitedTradersCountRepository : PerPellaroPersistenceServiceBase<InvitedTradersCountMemento>, IInvitedTradersCountRepository
    {
        private readonly ICIdCommunicator _cIdCommunicator;
        private readonly IDisposable _newInvitedTraderSubscription;
        private readonly IPersistenceService _persistenceService;

        public InvitedTradersCountRepository(InvitedTradersCountPerPellaRoMemento memento,
            ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider, IMementoFactory mementoFactory, ICIdCommunicator cIdCommunicator,
            IPersistenceService persistenceService)
            : base(memento, cIdMainConnectionStatusProvider, mementoFactory)
        {
            _cIdCommunicator = cIdCommunicator;
            _persistenceService = persistenceService;
            _cIdCommunicator.IsReadyChanged += RequestCount;
            _newInvitedTraderSubscription = _cIdCommunicator.RegisterCallback<ProtoSLNewInvitedTraderEvent>((invited, cmdId) => RequestCount());
            RequestCount();
        }

        public string InvitedTradersCountDisplayString
        {
            get
            {
                var count = MementoForCurrentUser.ServerInvitedTradersCount - MementoForCurrentUser.LocalInvitedTradersCount;
                return count > 0 ? count.ToString() : string.Empty;
            }
        }

        public event Action InvitedTradersCountDisplayStringChanged;

        public void ResetLocalCounter()
        {
            MementoForCurrentUser.LocalInvitedTradersCount = MementoForCurrentUser.ServerInvitedTradersCount;
            // Saved at once, so the seen count holds after a restart (not only after the minute's save).
            _persistenceService.SaveMementoByTypeAsync(typeof(InvitedTradersCountPerPellaRoMemento));
            InvitedTradersCountDisplayStringChanged?.Invoke();
        }

        public override void Dispose()
        {
            _cIdCommunicator.IsReadyChanged -= RequestCount;
            _newInvitedTraderSubscription.Dispose();
            base.Dispose();
        }

        protected override void OnMementoForCurrentUserChanged()
        {
            InvitedTradersCountDisplayStringChanged?.Invoke();
        }

        private async void RequestCount()
        {
            if (!_cIdCommunicator.IsReady)
            {
                return;
            }

            var result = await _cIdCommunicator.SendRequestAsTask<ProtoSLGetMyInvitedTradersRes>(new ProtoSLGetMyInvitedTradersReq(), CancellationToken.None);
            // The user may have signed out (or another signed in) while the request ran: then no user's count is kept.
            if (result.Succeed && MementoForCurrentUser != null)
            {
                MementoForCurrentUser.ServerInvitedTradersCount = (int)result.Response.TotalActiveInvitedTradersCount;
                InvitedTradersCountDisplayStringChanged?.Invoke();
            }
        }
    }
}
