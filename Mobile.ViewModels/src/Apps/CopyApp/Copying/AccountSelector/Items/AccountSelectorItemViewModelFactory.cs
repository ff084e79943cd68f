/*
 * Turns domain account selector items into their view models by dispatching on each item's runtime
 * type to one of two injected factories.
 */
using System;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector.Items
{
    [Export(InstanceKind.Singleton, "Copy", typeof(IAccountSelectorItemViewModelFactory))]
    public class AccountSelectorItemViewModelFactory : IAccountSelectorItemViewModelFactory
    {
        private readonly IFactory<BrokerAccountSelectorItem, IBrokerAccountSelectorItemViewModel> _brokerItemViewModelFactory;
        private readonly IFactory<ICIdTraderAccount, IParentAccountSelectorItemViewModel> _parentAccountSelectorItemViewModelFactory;

        public AccountSelectorItemViewModelFactory(
            IFactory<BrokerAccountSelectorItem, IBrokerAccountSelectorItemViewModel> brokerItemViewModelFactory,
            IFactory<ICIdTraderAccount, IParentAccountSelectorItemViewModel> parentAccountSelectorItemViewModelFactory)
        {
            _brokerItemViewModelFactory = brokerItemViewModelFactory;
            _parentAccountSelectorItemViewModelFactory = parentAccountSelectorItemViewModelFactory;
        }

        public ICopyAccountSelectorItemViewModel Create(IAccountSelectorItem accountSelectorItem)
        {
            switch (accountSelectorItem)
            {
                // Type patterns are tested in order, so a type matching both patterns would take
                // the broker branch.
                case BrokerAccountSelectorItem brokerAccountSelectorItem:
                    return _brokerItemViewModelFactory.Create(brokerAccountSelectorItem);
                case ParentAccountItem parentAccountItem:
                    // Parent items are unwrapped: the view model is built from the contained
                    // account only, so nothing else on the item reaches it.
                    return _parentAccountSelectorItemViewModelFactory.Create(parentAccountItem.Account);
                // Any other item type throws ArgumentException carrying its type name. A null item
                // also lands here, and GetType then throws NullReferenceException instead.
                default: throw new ArgumentException(accountSelectorItem.GetType().ToString());
            }
        }
    }
}
