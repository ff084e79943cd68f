/*
 * Callback invoked on listeners when the time offset postfix changes.
 */
namespace Mobile.ViewModels.Services.UserTimeOffset
{
	public interface IUserOffsetPostfixChangedEventListener
	{
		void OnUserOffsetPostfixChanged();
	}
}
