using Core.Container.Attributes;
using Mobile.Domain.CId.ELRONEX;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.Menu.Items.Commands.Elronex
{
    /// <summary>
    /// Menu command that asks IElronexBrowserService to show the quick deposit page. It keeps no state
    /// besides the service.
    /// </summary>
    [Export(InstanceKind.Shared, typeof(IOpenQuickDepositCommand))]
    public class OpenQuickDepositCommand : MobileCommandBase, IOpenQuickDepositCommand
    {
        #region Fields

        private readonly IElronexBrowserService _browserService;

        #endregion

        #region Construction

        public OpenQuickDepositCommand(
            IElronexBrowserService browserService)
            : base(true, false)
        {
            _browserService = browserService;
        }

        #endregion

        #region Base overrides

        protected override void ExecuteForMainThread()
        {
            _browserService.ShowQuickDepositPage();
        }

        #endregion
    }
}
