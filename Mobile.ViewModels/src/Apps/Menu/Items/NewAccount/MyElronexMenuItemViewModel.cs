/*
 * Provides a menu item that is always visible and shows a fixed icon with an
 * open-in-external-browser marker. It runs a command produced by an injected factory. Its title is
 * taken once from the broker info in the build configuration, so it does not follow culture
 * changes.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Navigation;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Localization;

namespace Mobile.ViewModels.Apps.Menu.Items.NewAccount
{
    [Export(InstanceKind.AlwaysNew, typeof(IMyElronexMenuItemViewModel))]
    public sealed class MyElronexMenuItemViewModel :
        MenuItemViewModelBase,
        IMyElronexMenuItemViewModel
    {
        public MyElronexMenuItemViewModel(ICurrentCultureService currentCultureService,
            IFactory<Commands.Elronex.IOpenMyElronexCommand> openMyElronexCommandFactory,
            IBuildConfiguration buildConfiguration)
            : base(currentCultureService)
        {
            Title = buildConfiguration.ElronexBrokerInfo.MyElronexInfo.Title;
            Command = openMyElronexCommandFactory.Create();
        }

        public override bool IsVisible => true;

        public override string Title { get; }

        public override MenuIconType? MenuIconType => Services.Navigation.MenuIconType.MyElronex;

        public override MenuAdditionalIconType? MenuAdditionalIconType => Services.Navigation.MenuAdditionalIconType.OpenInExternalBrowser;

        /// <summary>
        /// Left empty because the title comes from the build configuration rather than from a
        /// localized string, so there is nothing to recompute.
        /// </summary>
        protected override void HandleCurrentCultureChanged()
        {
        }

        public override void Dispose()
        {
            Command.Dispose();
            base.Dispose();
        }
    }
}
