using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Services.Analytic;

namespace Mobile.ViewModels.Dialogs.Base
{
	/// <summary>
	/// Both commands are optional, so callers must check each for null before use.
	/// </summary>
	public interface ISimpleDialogViewModel : IDialogViewModel
	{
		/// <summary>
		/// Optional. 
		/// Should close dialog automatically when canceled.
		/// </summary>
		IAsyncMobileRelayCommand CancelCommand { get; }

		/// <summary>
		/// Optional. 
		/// Should close dialog automatically when submited.
		/// </summary>
		IAsyncMobileRelayCommand SubmitCommand { get; }
	}
}
