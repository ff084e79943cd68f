/*
 * A binding converter from the scroll-to-default kind to the arrow drawable, shared through one
 * stateless Instance.
 */
using Core.Binding.Converters;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.Droid.miriNex.Converters
{
    /// <summary>The arrow of the scroll-to-default button points the way to the default position.</summary>
    public class ScrollToDefaultPositionKindToResourceIdConverter : ValueConverter<ScrollToDefaultPositionKind, int>
    {
        public static readonly ScrollToDefaultPositionKindToResourceIdConverter Instance = new ScrollToDefaultPositionKindToResourceIdConverter();

        protected override int TypedConvert(ScrollToDefaultPositionKind value, object parameter)
        {
            // Only FromPast picks the left arrow. Every other kind, InsideVisibleArea included,
            // gets the right arrow.
            return value == ScrollToDefaultPositionKind.FromPast ? Resource.Drawable.chart_scroll_to_default_left : Resource.Drawable.chart_scroll_to_default_right;
        }
    }
}
