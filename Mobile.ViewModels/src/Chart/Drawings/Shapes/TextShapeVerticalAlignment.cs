/*
 * Above, Below and Center are valued 0 to 2, so the default value is Above.
 */
namespace Mobile.ViewModels.Chart.Drawings.Shapes
{
	public enum TextShapeVerticalAlignment
    {
		Above,
		Below,
		Center,
    }
}
