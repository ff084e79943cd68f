using Android.Views;
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    /// <summary>An empty or missing text hides the view but keeps its space.</summary>
    public class StringEmptyToInvisibleConverter : ValueConverter<string, ViewStates>
    {
        public static readonly StringEmptyToInvisibleConverter Instance = new StringEmptyToInvisibleConverter();

        protected override ViewStates TypedConvert(string value, object parameter)
        {
            return string.IsNullOrEmpty(value) ? ViewStates.Invisible : ViewStates.Visible;
        }
    }
}
