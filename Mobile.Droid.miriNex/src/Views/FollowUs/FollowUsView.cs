/*
 * Shows one button per social network. Each button is tied to its own view model command, both for
 * taps and for whether it is enabled, so all behaviour lives in the view model and the view only
 * adds these bindings on top of the base fragment's bindings.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.FollowUs;

namespace Mobile.Droid.miriNex.Views.FollowUs
{
    /// <summary>Follow us: a button per social network, each opening the broker's page there.</summary>
    public class FollowUsView : BaseFullScreenFragment<IFollowUsViewModel>
    {
        protected override int LayoutId => Resource.Layout.follow_us;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IFollowUsViewModel>, IFollowUsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Each button is looked up once, here, and the binding set keeps it; nothing in this
            // class holds the buttons.
            bindingSet.BindClickAndEnability(FindViewById<Button>(Resource.Id.FollowUs_FacebookButton), vm => vm.FacebookCommand)
                      .BindClickAndEnability(FindViewById<Button>(Resource.Id.FollowUs_TwitterButton), vm => vm.TwitterCommand)
                      .BindClickAndEnability(FindViewById<Button>(Resource.Id.FollowUs_InstagramButton), vm => vm.InstagramCommand)
                      .BindClickAndEnability(FindViewById<Button>(Resource.Id.FollowUs_LinkedInButton), vm => vm.LinkedInCommand)
                      .BindClickAndEnability(FindViewById<Button>(Resource.Id.FollowUs_TelegramButton), vm => vm.TelegramCommand);
        }
    }
}
