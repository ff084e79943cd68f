using Core.Container.Attributes;
using Mobile.Domain.CId.ELRONEX;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.Menu.Items.Commands.Elronex
{
    /// <summary>
    /// Menu command that asks IElronexBrowserService to show the MyElronex page. It holds no state of its
    /// own.
    /// </summary>
    [Export(InstanceKind.Shared, typeof(IOpenMyElronexCommand))]
    public sealed class OpenMyElronexCommand : MobileCommandBase, IOpenMyElronexCommand
    {
        #region Fields

        private readonly IElronexBrowserService _browserService;

        #endregion

        #region Construction

        public OpenMyElronexCommand(IElronexBrowserService browserService) : base(true, false)
        {
            _browserService = browserService;
        }

        #endregion

        #region Base overrides

        protected override void ExecuteForMainThread()
        {
            _browserService.ShowMyElronexPage();
        }

        #endregion
    }
}
