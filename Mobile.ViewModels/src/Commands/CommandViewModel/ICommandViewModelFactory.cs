/*
 * Wraps a title and a command into a command view model.
 */
using Core.Binding.Core;

namespace Mobile.ViewModels.Commands.CommandViewModel
{
	public interface ICommandViewModelFactory
	{
		ICommandViewModel Create(string title, IMobileCommand command);
	}
}
