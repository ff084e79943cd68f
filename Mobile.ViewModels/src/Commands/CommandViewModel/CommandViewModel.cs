/*
 * Pairs a display title with a command. Disposing the view model disposes the command, so the view
 * model owns it.
 */
using System.ComponentModel;
using Core.Binding.Core;
using Core.Container.Attributes;


namespace Mobile.ViewModels.Commands.CommandViewModel
{
    [Export(typeof(ICommandViewModel), InstanceKind.RegisterInstance)]
    public class CommandViewModel : ICommandViewModel
    {
        public CommandViewModel(string title, IMobileCommand command)
        {
            Title = title;
            Command = command;
        }
        public string Title { get; }
        public IMobileCommand Command { get; }


        public void Dispose()
        {
            Command.Dispose();
        }

        /// <summary>
        /// Never raised, because Title and Command are fixed at construction.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;
    }
}
