/*
 * Test-tool command that shows the current broker configuration, rendered with ToLogString, in a
 * message box with a single OK button.
 */
using Core.BrokerConfiguration;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Parameters;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools
{
    [Export(InstanceKind.Shared, typeof(IShowCurrentBrokerConfigurationCommand))]
    public sealed class ShowCurrentBrokerConfigurationCommand : MobileCommandBase, IShowCurrentBrokerConfigurationCommand
    {
        #region Fields

        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        private readonly IDialogService _dialogService;

        #endregion

        #region Construction

        public ShowCurrentBrokerConfigurationCommand(
            IBrokerConfigurationRepository brokerConfigurationRepository,
            IDialogService dialogService)
            : base(true, false)
        {
            _brokerConfigurationRepository = brokerConfigurationRepository;
            _dialogService = dialogService;
        }

        #endregion

        #region Base overrides

        protected override void ExecuteForMainThread()
        {
            // The configuration is read at execution time, so each run shows whatever is current
            // at that moment. The returned task is not awaited, and PublicCancellationToken.None
            // means this command never cancels the box.
            _dialogService.ShowMessageBoxAsync(
                "Current broker configuration",
                _brokerConfigurationRepository.CurrentBrokerConfiguration.ToLogString(),
                MobileStrings.OK,
                PublicCancellationToken.None);
        }

        #endregion
    }
}
