/*
 * Extends the base chat message view model with the current broker's name and a troubleshooting
 * command. The name lives in a calculated field that reads the broker configuration repository. It
 * is refreshed from that repository's change event, so bindings to BrokerName follow broker
 * switches while the message is alive. Dispose detaches the handler and disposes the command
 * before the base cleanup runs.
 */
using Core.Container;
using Mobile.Domain.Chat;
using Mobile.Domain.Parameters;
using Mobile.Domain.User;
using Mobile.ViewModels.Apps.ChatApp.Attachments;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.TestTools.TroubleshootingClickCommand;

namespace Mobile.ViewModels.Apps.ChatApp
{
    public sealed class BrokerChatMessageViewModel : ChatMessageViewModel, IBrokerChatMessageViewModel
    {
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        private readonly ICalculatedField<string> _brokerNameField;

        public BrokerChatMessageViewModel(
            IChatMessage message,
            IUserTimeOffsetService userTimeOffsetService,
            IBrokerConfigurationRepository brokerConfigurationRepository,
            IFactory<ITroubleshootingClickCommand> troubleshootingClickCommandFactory,
            IFactory<IChatMessageAttachment, IChatMessageAttachmentViewModel> chatMessageAttachmentViewModelFactory)
            : base(message, userTimeOffsetService, chatMessageAttachmentViewModelFactory)
        {
            _brokerConfigurationRepository = brokerConfigurationRepository;

            TroubleshootingClickCommand = troubleshootingClickCommandFactory.Create();

            // The lambda reads CurrentBrokerConfiguration.Name each time the field is calculated,
            // not once here, so a later Refresh picks up the new broker's name.
            _brokerNameField = CalculatedFields.CreateCalculatedField(this, nameof(BrokerName),
                () => brokerConfigurationRepository.CurrentBrokerConfiguration.Name);

            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged += OnBrokerConfigurationOnCurrentBrokerConfigurationChanged;
        }

        private void OnBrokerConfigurationOnCurrentBrokerConfigurationChanged()
        {
            _brokerNameField.Refresh();
        }

        public ITroubleshootingClickCommand TroubleshootingClickCommand { get; }

        public string BrokerName => _brokerNameField.Value;

        public override void Dispose()
        {
            // The repository's event holds a reference to this handler; detaching it stops
            // refreshes after disposal and lets the view model be released.
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged -= OnBrokerConfigurationOnCurrentBrokerConfigurationChanged;
            TroubleshootingClickCommand.Dispose();
            base.Dispose();
        }
    }
}
