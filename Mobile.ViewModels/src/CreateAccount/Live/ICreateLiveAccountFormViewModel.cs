/*
 * Live account form: the shared form plus a thread-safe flag for showing the leverage info
 * message.
 */
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.CreateAccount.Live
{
	public interface ICreateLiveAccountFormViewModel : ICreateAccountFormViewModel
	{
		IThreadSafeValueSourceViewModel<bool> IsLeverageInfoMessageVisible { get; }
	}
}
