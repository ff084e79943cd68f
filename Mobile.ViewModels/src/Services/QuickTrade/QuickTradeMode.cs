/*
 * How a quick trade fires: one tap, one tap with confirmation, or a double tap.
 */
namespace Mobile.ViewModels.Services.QuickTrade
{
	public enum QuickTradeMode
	{
		SingleTap,
		SingleTapWithConfirmation,
		DoubleTap,
	}
}
