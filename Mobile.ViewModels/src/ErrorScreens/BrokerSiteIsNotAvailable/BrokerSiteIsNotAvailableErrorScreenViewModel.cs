/*
 * An error screen for when the broker's website cannot be reached. It offers the inherited
 * try-again command and shows the broker's contact details. The header and description format
 * localized strings with the broker name read from the build configuration. The constructor starts
 * a singular async operation that fetches the contact information into a bound field. The field
 * starts as null, so the view shows no contact details until the fetch finishes. Dispose releases
 * the field and the operation before the base, and the base completes the try-again task with
 * false if it is still open.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.GuiSettings.Model;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Async;
using Mobile.Domain.Broker;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.ErrorScreens.InternetDisconnected;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Error;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.ErrorScreens.BrokerSiteIsNotAvailable
{
    [Export(typeof(IBrokerSiteIsNotAvailableErrorScreenViewModel), InstanceKind.Transient)]
    public class BrokerSiteIsNotAvailableErrorScreenViewModel : TryAgainErrorScreenViewModelBase, IBrokerSiteIsNotAvailableErrorScreenViewModel
    {
        private readonly IBrokerContactInfoProvider _brokerContactInfoProvider;
        private readonly string _brokerName;
        private readonly ISingularAsyncOperation _initializeOperation;
        private readonly IMobileThreadSafeField<ContactInformation> _contactInformationField;

        public BrokerSiteIsNotAvailableErrorScreenViewModel(
            INavigationService navigationService,
            TaskCompletionSource<bool> taskCompletionSource,
            string title,
            ISingularAsyncOperationFactory singularAsyncOperationFactory,
            IBrokerContactInfoProvider brokerContactInfoProvider,
            IBuildConfiguration buildConfiguration)
            : base(navigationService, taskCompletionSource)
        {
            Title = title;
            _brokerContactInfoProvider = brokerContactInfoProvider;
            _brokerName = buildConfiguration.OriginalBrokerName;
            _initializeOperation = singularAsyncOperationFactory.Create(nameof(BrokerSiteIsNotAvailableErrorScreenViewModel), InitializeAsync);
            // Casting null gives the field an initial ContactInformation value of null, rather
            // than a change callback.
            _contactInformationField = MobileThreadSafeFields.CreateMutable<ContactInformation>(this, (ContactInformation)null);

            // The operation starts only after the field exists, because InitializeAsync writes to
            // ContactInformation.
            _initializeOperation.Start();
        }

        public ContactInformation ContactInformation
        {
            get => _contactInformationField.Get();
            private set => _contactInformationField.Set(value);
        }

        public override string Title { get; }
        /// <summary>
        /// Header and Description are built again on each read from the current localized text and
        /// the broker name.
        /// </summary>
        public string Header => string.Format(MobileStrings.BrokerWebsiteNotAvailable, _brokerName);
        public string Description => string.Format(MobileStrings.TryAgainOrContactBroker, _brokerName);
        public string TryAgainButtonText => MobileStrings.TryAgain;
        public override string AnalyticScreenId => "BrokerSiteIsNotAvailableErrorScreen";

        private async Task InitializeAsync(Core.Tools.Cancellation.IPublicCancellationToken cancellationToken)
        {
            // The view sees the contact details once the provider returns them, through the
            // thread-safe field.
            ContactInformation = await _brokerContactInfoProvider.GetContactInformation();
        }

        public override void Dispose()
        {
            _contactInformationField.Dispose();
            _initializeOperation.Dispose();
            base.Dispose();
        }
    }
}
