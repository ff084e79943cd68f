/*
 * Requests introduced-trader items from the repository whenever it is ready. It does this once at
 * construction if the repository is already ready, and again on each readiness change that leaves
 * it ready. One instance is shared by all consumers, and Dispose detaches its handler.
 */
using System;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Partner;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter
{
    public interface IIntroducedTradersRefreshService : IDisposable { }

    [Export(typeof(IIntroducedTradersRefreshService), InstanceKind = InstanceKind.Single)]
    public class IntroducedTradersRefreshService : IIntroducedTradersRefreshService
    {
        private readonly IIntroducedTradersRepository _repository;

        public IntroducedTradersRefreshService(IIntroducedTradersRepository repository)
        {
            _repository = repository;
            _repository.IsReadyChanged += IntroducedBrokerOnIsReadyChanged;
            TryRequestItems();
        }

        private void IntroducedBrokerOnIsReadyChanged()
        {
            TryRequestItems();
        }

        private void TryRequestItems()
        {
            // The handler runs on any readiness change, so this check limits requests to changes
            // that leave the repository ready.
            if (_repository.IsReady)
            {
                _repository.RequestItems();
            }
        }

        public void Dispose()
        {
            _repository.IsReadyChanged -= IntroducedBrokerOnIsReadyChanged;
        }
    }
}
