/*
 * A binding converter from the scroll-to-default kind to the button's visibility, shared through
 * one stateless Instance.
 */
using Android.Views;
using Core.Binding.Converters;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.Droid.miriNex.Converters
{
    /// <summary>The scroll-to-default button shows only while the default position is off screen.</summary>
    public class ScrollToDefaultPositionKindToVisibilityConverter : ValueConverter<ScrollToDefaultPositionKind, ViewStates>
    {
        public static readonly ScrollToDefaultPositionKindToVisibilityConverter Instance = new ScrollToDefaultPositionKindToVisibilityConverter();

        protected override ViewStates TypedConvert(ScrollToDefaultPositionKind value, object parameter)
        {
            // Gone rather than Invisible, so the hidden button takes no layout space. Every other
            // kind shows the button.
            return value == ScrollToDefaultPositionKind.InsideVisibleArea ? ViewStates.Gone : ViewStates.Visible;
        }
    }
}
