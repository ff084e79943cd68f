/*
 * Exposes the logged-in user's nickname, email and a formatted manage text built from that email,
 * each as a calculated field read from the connection status provider. Those fields are recomputed
 * whenever the provider raises ProfileUpdated or LoggedIn. The navigation header is fixed once, at
 * construction, from the build configuration. The constructor subscribes to both provider events
 * and Dispose removes both handlers, so Dispose must be called to release this view model from the
 * provider.
 */
namespace Mobile.ViewModels.Accounts.Current
{
    using System;
    using Base;
    using Core.Container.Attributes;
    using Core.Tools.Extensions;
    using Domain.Application.Configuration;
    using Domain.Connection;
    using Instrumentation.Threading;
    using LocalizedStrings;

    [Export(InstanceKind.DynamicInterfaceInstanceWithLinker, typeof(ICurrentCIdDetailsViewModel))]
    public class CurrentCIdDetailsViewModel : ViewModel, ICurrentCIdDetailsViewModel
    {
        /// <summary>
        /// Source of both the user data that the calculated fields read and the events that refresh
        /// them.
        /// </summary>
        private readonly ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;
        private readonly ICalculatedField<string> _miriNexId;
        private readonly ICalculatedField<string> _manageMiriNexId;
        private readonly ICalculatedField<string> _userName;

        public CurrentCIdDetailsViewModel(ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider, IBuildConfiguration buildConfiguration)
        {
            _cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;
            _cIdMainConnectionStatusProvider.ProfileUpdated += OnProfileUpdated;
            _cIdMainConnectionStatusProvider.LoggedIn += OnLoggedIn;
            // Computed once here, so the header never changes for the life of the instance.
            NavigationHeaderText = CalculateNavigationHeader(buildConfiguration);
            // Each lambda reads LoggedInUser only when it is evaluated, so before login the
            // nickname and email are null until a later Refresh.
            _userName = this.CreateCalculatedField(nameof(UserName), () => _cIdMainConnectionStatusProvider.LoggedInUser?.Nickname);
            _miriNexId = this.CreateCalculatedField(nameof(MiriNexId), () => _cIdMainConnectionStatusProvider.LoggedInUser?.Email);
            _manageMiriNexId = this.CreateCalculatedField(nameof(ManageMiriNexId), () => MobileStrings.CurrentCIdDetailsViewModel_Manage_0.Format(_cIdMainConnectionStatusProvider.LoggedInUser?.Email));
        }

        public string NavigationHeaderText { get; }
        public string MiriNexId => _miriNexId.Value;
        public string ManageMiriNexId => _manageMiriNexId.Value;
        public string UserName => _userName.Value;

        private static string CalculateNavigationHeader(IBuildConfiguration buildConfiguration)
        {
            // Elronex broker builds use the ID name. Other builds need ProductName, and
            // construction throws if it is null or empty.
            if (buildConfiguration.IsElronexBroker)
            {
                return buildConfiguration.MiriNexIdName;
            }

            if (string.IsNullOrEmpty(buildConfiguration.ProductName))
            {
                throw new InvalidOperationException("ProductName from brand.ini can not be empty");
            }

            return buildConfiguration.ProductName;
        }

        /// <summary>
        /// A login is handled exactly like a profile update, and the event arguments are unused.
        /// </summary>
        private void OnLoggedIn(CIdLoggedInEventArgs cIdLoggedInEventArgs)
        {
            OnProfileUpdated();
        }

        /// <summary>
        /// Refresh makes each field run its lambda again against the provider's current
        /// LoggedInUser.
        /// </summary>
        private void OnProfileUpdated()
        {
            _miriNexId.Refresh();
            _manageMiriNexId.Refresh();
            _userName.Refresh();
        }

        /// <summary>
        /// Detaches only the two provider handlers and does not dispose the calculated fields.
        /// </summary>
        public void Dispose()
        {
            _cIdMainConnectionStatusProvider.ProfileUpdated -= OnProfileUpdated;
            _cIdMainConnectionStatusProvider.LoggedIn -= OnLoggedIn;
        }
    }
}
