/*
 * Defines a test-tool command that tells the injected NewBpa event source to raise its
 * download-list event. The container creates it as a factory dependency, and the base command
 * receives ignoreSpam: true.
 */
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.Domain.Connection.NewBpa;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.TestTools.NewBPA
{
    [Export(typeof(IDownloadNewBpaProxyListCommand), InstanceKind.FactoryDependency)]
    public class DownloadNewBpaProxyListCommand : MobileCommandBase, IDownloadNewBpaProxyListCommand
    {
        private readonly INewBpaEventSource _newBpaEventSource;

        public DownloadNewBpaProxyListCommand(INewBpaEventSource newBpaEventSource) : base(ignoreSpam: true)
        {
            _newBpaEventSource = newBpaEventSource;
        }

        /// <summary>
        /// The override runs through the base class's main-thread path, only forwards to the event
        /// source and keeps no state of its own.
        /// </summary>
        protected override void ExecuteForMainThread()
        {
            _newBpaEventSource.RaiseDownloadList();
        }
    }
}
