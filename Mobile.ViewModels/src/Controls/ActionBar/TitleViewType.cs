/*
 * Five title kinds: plain text, two selectors and two connection notifications.
 */
namespace Mobile.ViewModels.Controls.ActionBar
{
	public enum TitleViewType
	{
		PlainText,
		AccountSelector,
		SymbolSelector,
		ConnectionNotificationConnecting,
		ConnectionNotificationWaitingForNetwork
	}
}
