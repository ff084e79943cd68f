/*
 * Backs a screen that shows a broker name, a fixed title and the broker's contact information. The
 * broker name comes from the build configuration and is fixed at construction. The contact
 * information is loaded in the background by an async operation built around InitializeAsync.
 * InitializeAsync stores the loaded result in a thread-safe field, and the ContactInformation
 * property reads from that field. Dispose releases both the field and the operation.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.GuiSettings.Model;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Async;
using Mobile.Domain.Broker;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.PlatformDeactivatedPage
{
    /// <summary>
    /// Transient, so each screen gets its own instance, and loading begins in the constructor.
    /// </summary>
    [Export(InstanceKind.Transient, typeof(IPlatformDeactivatedViewModel), typeof(PlatformDeactivatedViewModel))]
    public class PlatformDeactivatedViewModel : ViewModel, IPlatformDeactivatedViewModel
    {
        private readonly IBrokerContactInfoProvider _brokerContactInfoProvider;
        
        private readonly IMobileThreadSafeField<ContactInformation> _contactInformationField;
        
        private readonly ISingularAsyncOperation _initializeOperation;
        
        public PlatformDeactivatedViewModel(ISingularAsyncOperationFactory singularAsyncOperationFactory, 
            IBrokerContactInfoProvider brokerContactInfoProvider,
            IBuildConfiguration buildConfiguration)
        {
            _brokerContactInfoProvider = brokerContactInfoProvider;
            BrokerName = buildConfiguration.OriginalBrokerName;
            // Labels the operation with the class name and passes InitializeAsync as the work it
            // runs.
            _initializeOperation = singularAsyncOperationFactory.Create(nameof(PlatformDeactivatedViewModel), InitializeAsync);
            // The field starts out holding null, which is why ContactInformation reads null before
            // loading finishes.
            _contactInformationField = MobileThreadSafeFields.CreateMutable<ContactInformation>(this, (ContactInformation)null);
            // Started last, after the field exists, because InitializeAsync writes
            // ContactInformation through that field.
            _initializeOperation.Start(null);
        }
        
        public string BrokerName { get; }
        
        /// <summary>
        /// Null until the broker contact information arrives. Setting it goes through the
        /// thread-safe field under the name ContactInformation.
        /// </summary>
        public ContactInformation ContactInformation
        {
            get => _contactInformationField.Get();
            private set => _contactInformationField.Set(value, nameof(ContactInformation));
        }

        public string Title => MobileStrings.PlatformDeactivated;
        
        /// <summary>
        /// A constant screen identifier, the same for every instance.
        /// </summary>
        public string AnalyticScreenId => "PlatformDeactivated";

        private async Task InitializeAsync(Core.Tools.Cancellation.IPublicCancellationToken cancellationToken)
        {
            // Goes through the private setter, so the loaded value is stored via
            // _contactInformationField rather than in a plain backing field.
            ContactInformation = await _brokerContactInfoProvider.GetContactInformation();
        }

        /// <summary>
        /// Disposes the two objects the constructor created: the field first, then the operation.
        /// </summary>
        public void Dispose()
        {
            _contactInformationField.Dispose();
            _initializeOperation.Dispose();
        }
    }
}
