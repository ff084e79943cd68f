/*
 * Selector list item for one broker. It copies the title, copy flag and featured flag from its
 * inputs and builds a logo view model from the configuration's immutable simplified name and name.
 */
using Core.BrokerConfiguration;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Accounts.Selector;

namespace Mobile.ViewModels.CreateAccount
{
    public sealed class BrokerSelectorItemViewModel : ViewModel, IBrokerItemSelectorViewModel
    {
        public BrokerSelectorItemViewModel(string shortBrokerTitle, bool isCopyEnabled, IBrokerConfiguration brokerConfiguration, IBrokerLogoViewModelFactory brokerLogoViewModelFactory)
        {
            Configuration = brokerConfiguration;
            BrokerTitle = shortBrokerTitle;
            IsCopyEnabled = isCopyEnabled;
            IsFeaturedBroker = brokerConfiguration.IsFeaturedBroker;
            BrokerLogoViewModel = brokerLogoViewModelFactory.Create(brokerConfiguration.ImmutableSimplifiedName, brokerConfiguration.Name);
        }

        public bool IsCopyEnabled { get; }
        public bool IsFeaturedBroker { get; }
        public string BrokerTitle { get; }

        public IBrokerLogoViewModel BrokerLogoViewModel { get; }
        public IBrokerConfiguration Configuration { get; }
        /// <summary>
        /// Only property that can change after construction; the constructor never sets it, so it
        /// starts false.
        /// </summary>
        public bool IsFirstInGroup { get; set; }
    }
}
