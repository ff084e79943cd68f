/*
 * Says which dimensions a size change touched: horizontal, vertical, or both.
 */
namespace Mobile.ViewModels.Chart
{
    public enum SizeChangeType
    {
        Horizontal,

        Vertical,

        HorizontalAndVertical,
    }
}
