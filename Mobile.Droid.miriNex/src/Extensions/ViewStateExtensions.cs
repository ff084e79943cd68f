using Android.Views;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class ViewStateExtensions
    {
        /// <summary>True shows the view, false removes it from the layout.</summary>
        public static ViewStates ToViewState(this bool isVisible) => isVisible ? ViewStates.Visible : ViewStates.Gone;
    }
}
