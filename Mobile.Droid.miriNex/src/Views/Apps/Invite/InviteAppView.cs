/*
 * The invite screen inflates the invite_app layout, lets its tabbed base add its own bindings,
 * then binds the help button's visibility and taps to the view model.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Widgets.Tabs;
using Mobile.ViewModels.Apps.Invite.InviteTabs;

namespace Mobile.Droid.miriNex.Views.Apps.Invite
{
    /// <summary>The invite app: its tabs (invite link, settings, partner, invited traders) in a pager, and the help button.</summary>
    public class InviteAppView : BaseFullScreenTabbedFragment<IInviteAppViewModel>
    {
        protected override int LayoutId => Resource.Layout.invite_app;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IInviteAppViewModel>, IInviteAppViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // BaseFragment's FindViewById gives null when the fragment has no view.
            var help = FindViewById<Button>(Resource.Id.InviteApp_HelpButton);
            // Both bindings go on the same set, so the button appears only while
            // IsHelpButtonVisible is true and a tap runs ShowHelpCommand.
            bindingSet.BindVisibility(help, vm => vm.IsHelpButtonVisible)
                      .BindClick(help, vm => vm.ShowHelpCommand);
        }
    }
}
