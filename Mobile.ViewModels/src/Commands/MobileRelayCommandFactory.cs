/*
 * Factory registered in the container with one instance per container; it creates a new
 * MobileRelayCommand on each call.
 */
using Core.Binding.Core;
using Core.Container.Attributes;
using System;

namespace Mobile.ViewModels.Commands
{
    [Export(InstanceKind.SingleInstancePerContainer, typeof(IMobileRelayCommandFactory))]
    public class MobileRelayCommandFactory : IMobileRelayCommandFactory
    {
        public IMobileCommand Create(Action execute, Func<bool> canExecute = null,
            bool defaultCanExecuteValueBeforeCalculationInMainThread = true)
        {
            return new MobileRelayCommand(execute, canExecute, defaultCanExecuteValueBeforeCalculationInMainThread);
        }

        /// <summary>
        /// Creates a command with no predicate. The bool is passed as the default can-execute value
        /// used before the main-thread calculation.
        /// </summary>
        public IMobileCommand Create(Action execute, bool canExecuteChanged)
        {
            return new MobileRelayCommand(execute, null, canExecuteChanged);
        }
    }
}
