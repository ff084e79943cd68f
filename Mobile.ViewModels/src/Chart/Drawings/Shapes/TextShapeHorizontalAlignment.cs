/*
 * Left, Right and Center are valued 0 to 2, so the default value is Left, not Center.
 */
namespace Mobile.ViewModels.Chart.Drawings.Shapes
{
	public enum TextShapeHorizontalAlignment
    {
		Left,
		Right,
		Center,
    }
}
