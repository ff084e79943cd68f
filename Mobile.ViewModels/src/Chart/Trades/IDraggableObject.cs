/*
 * Contract for touch and drag: touch down, scroll to a price, cancel the scroll, and touch up.
 */
namespace Mobile.ViewModels.Chart.Trades
{
	public interface IDraggableObject
	{
		void TouchDown();
		void Scroll(double price);
		void CancelScroll();
		void TouchUp();
	}
}
