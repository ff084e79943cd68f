/*
 * The two outcomes a relogin dialog returns: keep using, or relogin.
 */
namespace Mobile.ViewModels.Services.Dialogs
{
	public enum ReloginDialogResult
	{
		KeepUsing,
		Relogin
	}
}
