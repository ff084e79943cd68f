/*
 * Confirmation dialog that also exposes a non-null command for a touch outside it.
 */
using Core.Binding.Core;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Dialogs.Base
{
	public interface IModelessConfirmationDialogFragmentViewModel : IConfirmationDialogFragmentViewModelBase
	{
		[NotNull]
		IMobileCommand TouchedOutsideCommand { get; }
	}
}
