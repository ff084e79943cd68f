/*
 * Test-tool command that overwrites the login service's auth token with a fixed constant and then
 * shows a dialog telling the user to restart the app.
 */
using Core.Container.Attributes;
using Mobile.Domain.CId;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools
{
    [Export(InstanceKind.Shared, typeof(IInvalidateAuthTokenTestToolCommand))]
    public sealed class InvalidateAuthTokenTestToolCommand : MobileCommandBase, IInvalidateAuthTokenTestToolCommand
    {
        #region Constants

        /// <summary>
        /// Value written over the stored token; nothing in this command reads it back.
        /// </summary>
        private const string InvalidAuthToken = "1";

        #endregion

        #region Fields

        private readonly ICIdLoginService _cidLoginService;
        private readonly IDialogService _dialogService;

        #endregion

        #region Construction

        public InvalidateAuthTokenTestToolCommand(
            IDialogService dialogService,
            ICIdLoginService cidLoginService)
            : base(true, false)
        {
            _dialogService = dialogService;
            _cidLoginService = cidLoginService;
        }

        #endregion

        #region Base overrides

        protected override void ExecuteForMainThread()
        {
            // The token is replaced before the dialog appears, and the dialog task is not awaited.
            // The change therefore stands whatever the user does with the dialog, and execution
            // returns at once.
            _cidLoginService.AuthToken = InvalidAuthToken;
            _dialogService.ShowDialogAsync(
                "Invalidate AuthToken",
                "Invalidate AuthToken completed successfully!\nPlease restart the app for the applied changes to take effect.",
                MobileStrings.OK);
        }

        #endregion
    }
}
