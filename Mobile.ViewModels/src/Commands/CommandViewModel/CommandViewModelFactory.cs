/*
 * Builds a new CommandViewModel on each call; the result owns and disposes the command it is
 * given.
 */
using Core.Binding.Core;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Commands.CommandViewModel
{
    [Export(typeof(ICommandViewModelFactory))]
    public class CommandViewModelFactory : ICommandViewModelFactory
    {
        public ICommandViewModel Create(string title, IMobileCommand command)
        {
            return new CommandViewModel(title, command);
        }
    }
}
