/*
 * Singleton factory that turns a name, a copy flag and a broker configuration into a
 * BrokerSelectorItemViewModel. It passes along its shared logo factory so that each item can build
 * its own logo view model.
 */
using Core.BrokerConfiguration;
using Core.Container.Attributes;
using Mobile.ViewModels.Accounts.Selector;

namespace Mobile.ViewModels.CreateAccount
{
    [Export(InstanceKind.Singleton, typeof(IBrokerItemSelectorViewModelFactory))]
    public class BrokerItemSelectorViewModelFactory : IBrokerItemSelectorViewModelFactory
    {
        private readonly IBrokerLogoViewModelFactory _brokerLogoViewModelFactory;

        public BrokerItemSelectorViewModelFactory(IBrokerLogoViewModelFactory brokerLogoViewModelFactory)
        {
            _brokerLogoViewModelFactory = brokerLogoViewModelFactory;
        }

        public IBrokerItemSelectorViewModel Create(string name, bool isCopyEnabled, IBrokerConfiguration brokerConfiguration)
        {
            return new BrokerSelectorItemViewModel(name, isCopyEnabled, brokerConfiguration, _brokerLogoViewModelFactory);
        }
    }
}
