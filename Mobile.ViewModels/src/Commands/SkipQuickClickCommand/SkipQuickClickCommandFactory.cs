/*
 * Factory registered in the container with one instance per container. It wraps a command in a
 * SkipQuickClickCommand using the shared local time service and the caller's wait time.
 */
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.Domain.Time;
using System;

namespace Mobile.ViewModels.Commands.SkipQuickClickCommand
{
    [Export(InstanceKind.SingleInstancePerContainer, typeof(ISkipQuickClickCommandFactory))]
    public class SkipQuickClickCommandFactory : ISkipQuickClickCommandFactory
    {
        private readonly ILocalTimeService _localTimeService;

        public SkipQuickClickCommandFactory(ILocalTimeService localTimeService)
        {
            _localTimeService = localTimeService;
        }

        /// <summary>
        /// Each call creates a new wrapper with its own skip window; it stays subscribed to the
        /// inner command's CanExecuteChanged until it is disposed.
        /// </summary>
        public IMobileCommand Create(IMobileCommand command, TimeSpan waitTime)
        {
            return new SkipQuickClickCommand(command, waitTime, _localTimeService);
        }
    }
}
