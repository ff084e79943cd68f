/*
 * Shows a share or partner entry in the menu whose title, visibility and action all depend on the
 * current refer menu type. SimpleShare shows the share title and opens the simple share screen.
 * ReferralProgram shows the partner center title and opens the partner center. None hides the
 * item. Visibility is recomputed when the refer type, connection status or trading account info
 * changes, and the title when the refer type or culture changes.
 */
using System;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Threading.Asserts;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.ActionBar;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.PartnerProgram.PartnerCenter;
using Mobile.ViewModels.PartnerProgram.SimpleShare;
using Mobile.ViewModels.Services.Navigation;
using Mobile.Domain.Account;
using Mobile.Domain.Localization;

namespace Mobile.ViewModels.Apps.Menu.Items.Refer
{
    [Export(InstanceKind.AlwaysNew, typeof(IReferMenuItemViewModel))]
    public sealed class ReferMenuItemViewModel :
        MenuItemViewModelBase,
        IReferMenuItemViewModel
    {
        public ReferMenuItemViewModel(IConnectionStatusTypeValueSource connectionStatusTypeValueSource,
            IFactory<IReferMenuTypeValueSource> referMenuTypeValueSourceFactory,
            IMobileRelayCommandFactory commandFactory,
            INavigationService navigationService,
            ICurrentCultureService currentCultureService,
            ITradingAccountInfoRepository tradingAccountInfoRepository)
            : base(currentCultureService)
        {
            ThreadAssert.IsMain();
            // Created through the factory, so this item owns the source and disposes it in
            // Dispose.
            _referMenuTypeValueSource = referMenuTypeValueSourceFactory.Create();
            _connectionStatusTypeValueSource = connectionStatusTypeValueSource;
            _navigationService = navigationService;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            // RaiseIsVisibleChanged is handed to the field factory here instead of being attached
            // to a Changed event, so Dispose has no matching unsubscribe for it.
            _isVisibleField = CalculatedFields.CreateCalculatedField(this, nameof(IsVisible),
                CalculateIsVisible,
                RaiseIsVisibleChanged);
            _titleField = CalculatedFields.CreateCalculatedField(this, nameof(Title), CalculateTitle);
            Command = commandFactory.Create(ShowPartnerProgram);

            _referMenuTypeValueSource.Invalidated += OnReferMenuTypeValueSourceInvalidated;
            _connectionStatusTypeValueSource.Invalidated += RefreshIsVisible;
            _tradingAccountInfoRepository.TradingAccountInfo.Updated += RefreshIsVisible;
        }

        private ReferMenuType ReferMenuType
        {
            get { return _referMenuTypeValueSource.Value; }
        }

        public override bool IsVisible
        {
            get
            {
                return _isVisibleField.Value;
            }
        }

        public override string Title
        {
            get
            {
                return _titleField.Value;
            }
        }

        public override MenuIconType? MenuIconType
        {
            get
            {
                return Services.Navigation.MenuIconType.Share;
            }
        }

        private void RefreshIsVisible()
        {
            _isVisibleField.Refresh();
        }

        /// <summary>
        /// Maps the refer type to visibility. For example, ReferralProgram while Connected on a
        /// Live account gives true. The same type while disconnected, or on any other environment
        /// type, gives false. A refer type outside the three handled values throws.
        /// </summary>
        private bool CalculateIsVisible()
        {
            switch (ReferMenuType)
            {
                case ReferMenuType.None:
                    return false;

                case ReferMenuType.SimpleShare:
                    return true;

                case ReferMenuType.ReferralProgram:
                    return _connectionStatusTypeValueSource.Value == ConnectionStatusType.Connected &&
                           _tradingAccountInfoRepository.TradingAccountInfo.Type == EnvironmentType.Live;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// A change of refer type affects both visibility and title, so both fields are refreshed.
        /// Connection or account changes touch only visibility.
        /// </summary>
        private void OnReferMenuTypeValueSourceInvalidated()
        {
            _isVisibleField.Refresh();
            _titleField.Refresh();
        }

        /// <summary>
        /// With None nothing is pushed, and CalculateIsVisible keeps the item hidden in that case
        /// anyway.
        /// </summary>
        private void ShowPartnerProgram()
        {
            switch (ReferMenuType)
            {
                case ReferMenuType.SimpleShare:
                    _navigationService.Push(typeof(SimpleShareViewModel));
                    break;

                case ReferMenuType.ReferralProgram:
                    _navigationService.Push(typeof(PartnerCenterViewModel));
                    break;
            }
        }

        /// <summary>
        /// Returns null for None, which matches the item being hidden then. Unlike
        /// CalculateIsVisible, an unknown value does not throw here.
        /// </summary>
        private string CalculateTitle()
        {
            switch (ReferMenuType)
            {
                case ReferMenuType.SimpleShare:
                    return MobileStrings.ShareMenu;

                case ReferMenuType.ReferralProgram:
                    return MobileStrings.PartnerCenter;

                default:
                    return null;
            }
        }

        protected override void HandleCurrentCultureChanged()
        {
            _titleField.Refresh();
        }

        public override void Dispose()
        {
            // Handlers are detached before the owned refer type source is disposed. The injected
            // connection and account sources are only unsubscribed, not disposed.
            _referMenuTypeValueSource.Invalidated -= OnReferMenuTypeValueSourceInvalidated;
            _connectionStatusTypeValueSource.Invalidated -= RefreshIsVisible;
            _tradingAccountInfoRepository.TradingAccountInfo.Updated -= RefreshIsVisible;

            _referMenuTypeValueSource.Dispose();
            Command?.Dispose();
            base.Dispose();
        }

        private readonly IConnectionStatusTypeValueSource _connectionStatusTypeValueSource;
        private readonly ICalculatedField<bool> _isVisibleField;
        private readonly INavigationService _navigationService;
        private readonly IReferMenuTypeValueSource _referMenuTypeValueSource;
        private readonly ICalculatedField<string> _titleField;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
    }
}
