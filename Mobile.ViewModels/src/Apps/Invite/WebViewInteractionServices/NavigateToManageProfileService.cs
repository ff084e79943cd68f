using Core.Container.Attributes;
using Mobile.ViewModels.Commands.ManageAccount;

namespace Mobile.ViewModels.Apps.Invite.WebViewInteractionServices
{
    /// <summary>
    /// Opens profile management by creating a new manage-Pellaro command from the factory on every
    /// call and executing it at once.
    /// </summary>
    [Export(InstanceKind.NonShared, typeof(INavigateToManageProfileService))]
    public class NavigateToManageProfileService : INavigateToManageProfileService
    {
        #region Fields

        private readonly IManageAccountCommandFactory _manageAccountCommandFactory;

        #endregion

        #region Construction

        public NavigateToManageProfileService(IManageAccountCommandFactory manageAccountCommandFactory)
        {
            _manageAccountCommandFactory = manageAccountCommandFactory;
        }

        #endregion

        #region Implementation of INavigateToManageProfileService

        public void Navigate()
        {
            _manageAccountCommandFactory.CreateManagePellaroCommand().Execute();
        }

        #endregion
    }
}
