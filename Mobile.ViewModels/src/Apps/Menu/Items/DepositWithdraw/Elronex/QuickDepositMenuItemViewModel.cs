/*
 * Quick deposit menu item, shown only while at least one loginable linked account is live. Its
 * command comes from a factory and is disposed with the item. Visibility is a calculated field
 * refreshed whenever the linked account collection changes. Listeners of IsVisible are notified
 * through the field's own Changed event rather than directly from the collection handler. The
 * title is refreshed on culture changes.
 */
using System.Linq;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Localization;
using Mobile.Domain.Repositories.Account;
using Mobile.ViewModels.Apps.Menu.Items.Commands.Elronex;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Navigation;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.Menu.Items.DepositWithdraw.Elronex
{
    [Export(typeof (IQuickDepositMenuItemViewModel), InstanceKind.PerApplication)]
    public class QuickDepositMenuItemViewModel : MenuItemViewModelBase, IQuickDepositMenuItemViewModel
    {
        private readonly ILoginableLinkedAccountRepository _loginableLinkedAccountRepository;
        private readonly ICalculatedField<bool> _isVisible;
        private readonly ICalculatedField<string> _title;

        public QuickDepositMenuItemViewModel(IFactory<IOpenQuickDepositCommand> openQuickDepositCommandFactory,
                                             ILoginableLinkedAccountRepository cloudCredentialsRepository,
                                             ICurrentCultureService currentCultureService)
            : base(currentCultureService)
        {
            ThreadAssert.IsMain();
            _loginableLinkedAccountRepository = cloudCredentialsRepository;
            Command = openQuickDepositCommandFactory.Create();
            _title = CalculatedFields.CreateCalculatedField(this, nameof(Title), () => MobileStrings.QuickDeposit);
            _isVisible = CalculatedFields.CreateCalculatedField(this, nameof(IsVisible), CalculateIsVisible);
            // This is wired before subscribing to the repository, so any refresh triggered by the
            // repository already reaches IsVisible listeners.
            _isVisible.Changed += RaiseIsVisibleChanged;
            _loginableLinkedAccountRepository.Accounts.Changed += OnCloudCredentialsChanged;
        }

        public override bool IsVisible
        {
            get { return _isVisible.Value; }
        }

        public override string Title
        {
            get { return _title.Value; }
        }

        public override MenuIconType? MenuIconType
        {
            get { return Services.Navigation.MenuIconType.Deposit; }
        }

        protected override void HandleCurrentCultureChanged()
        {
            _title.Refresh();
        }

        private void OnCloudCredentialsChanged()
        {
            _isVisible.Refresh();
        }

        private bool CalculateIsVisible()
        {
            // Any returns false for an empty collection, so with no linked accounts the item is
            // hidden. One live account among several is enough to show it.
            return _loginableLinkedAccountRepository.Accounts.Any(credentials => credentials.IsLive);
        }

        public override void Dispose()
        {
            // Detach from the account collection before disposing the command and base state.
            _loginableLinkedAccountRepository.Accounts.Changed -= OnCloudCredentialsChanged;
            Command?.Dispose();
            base.Dispose();
        }
    }
}
