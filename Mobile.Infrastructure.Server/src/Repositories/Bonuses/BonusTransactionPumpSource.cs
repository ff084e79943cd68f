/*
 * Subscribes to ProtoBonusDepositWithdrawEvent on the server communicator for its whole lifetime
 * and translates each event into a domain bonus transaction. The Activate/Suspend flag only
 * decides whether a translated event is raised.
 */
using System;
using Core.Protobuf.Server.Common;
using Core.Tools.Extensions;
using Mobile.Domain.Bonuses;
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Server.Repositories.Bonuses
{
    /// <summary>
    /// Raises each bonus change that the server pushes (ProtoBonusDepositWithdrawEvent) while active; changes
    /// that arrive while suspended are left to the bonus history download.
    /// </summary>
    public class BonusTransactionPumpSource : IBonusTransactionPumpSource
    {
        private readonly IServerCommunicator _serverCommunicator;
        private readonly IBonusTransactionTranslator _translator;
        /// <summary>
        /// Starts false, so nothing is raised until Activate is called.
        /// </summary>
        private bool _isActive;

        public BonusTransactionPumpSource(IServerCommunicator serverCommunicator, IBonusTransactionTranslator translator)
        {
            _serverCommunicator = serverCommunicator;
            _translator = translator;
            _serverCommunicator.RegisterCallback<ProtoBonusDepositWithdrawEvent>(OnBonusEvent);
        }

        public event Action<IBonusTransaction> Received;

        public void Activate()
        {
            _isActive = true;
        }

        public void Suspend()
        {
            _isActive = false;
        }

        public void Dispose()
        {
            // The callback stays registered until Dispose, even while suspended.
            _serverCommunicator.UnregisterCallback<ProtoBonusDepositWithdrawEvent>(OnBonusEvent);
        }

        private void OnBonusEvent(ProtoBonusDepositWithdrawEvent bonusEvent, string _)
        {
            // Events that arrive while suspended are dropped rather than queued, and so are events
            // without a BonusDepositWithdraw payload.
            if (_isActive && bonusEvent.BonusDepositWithdraw != null)
            {
                Received.Raise(_translator.ToDomain(bonusEvent.BonusDepositWithdraw));
            }
        }
    }
}
