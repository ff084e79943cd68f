/*
 * Full-screen fragment that shows three localized messages from the apple_hidden_email_page
 * layout; it sets texts in Localize and declares no bindings of its own.
 */
using Mobile.ViewModels.AppleHiddenEmailPage;
using Android.Views;
using Android.Widget;
using Core.Tools.Extensions;

namespace Mobile.Droid.miriNex.Views.AppleHiddenEmailPage
{
    public class AppleHiddenEmailPageView : BaseFullScreenFragment<AppleHiddenEmailPageViewModel>
    {
        protected override int LayoutId => Resource.Layout.apple_hidden_email_page;

        protected override void Localize(View view)
        {   
            base.Localize(view);
            HideMyEmailformiriNexIDDetectedText.Text = Mobile.LocalizedStrings.MobileStrings.HideMyEmailformiriNexIDDetectedText;
            HideMyEmailIssuesText.Text = Mobile.LocalizedStrings.MobileStrings.HideMyEmailIssuesText;
            // Format fills the localized template's placeholder with a fixed string, so the
            // message has no value from a view model.
            HiddenEmailNotAllowedText.Text =
                Mobile.LocalizedStrings.MobileStrings.HiddenEmailNotAllowedText.Format("miriNex");
        }
            
        private TextView HideMyEmailformiriNexIDDetectedText => FindViewById<TextView>(Resource.Id.HideMyEmailformiriNexIDDetectedText);
        private TextView HideMyEmailIssuesText => FindViewById<TextView>(Resource.Id.HideMyEmailIssuesText);
        private TextView HiddenEmailNotAllowedText => FindViewById<TextView>(Resource.Id.HiddenEmailNotAllowedText);
    }
}
