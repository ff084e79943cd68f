/*
 * Test-tool command that raises an event nobody subscribes to. It logs before and after, so the
 * log shows whether raising an unsubscribed event returns normally.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools
{
    [Export(typeof (ICheckRaiseEventWithoutSubscribersCommand), InstanceKind.PerApplication)]
    public class CheckRaiseEventWithoutSubscribersCommand : MobileCommandBase, ICheckRaiseEventWithoutSubscribersCommand
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("CheckRaiseEventWithoutSubscribersCommand");

        public event Action EventWithoutSubscribers;

        /// <summary>
        /// The second log line appears only if the Raise call returns without throwing.
        /// </summary>
        protected override void ExecuteForMainThread()
        {
            _logger.Info("Begin execute CheckRaiseEventWithoutSubscribersCommand");
            EventWithoutSubscribers.Raise();
            _logger.Info("Raised EventWithoutSubscribers");
        }

        /// <summary>
        /// Passes isGlobalExecutor true and canExecuteWithoutNetwork false to the base command.
        /// </summary>
        public CheckRaiseEventWithoutSubscribersCommand() : base(isGlobalExecutor:true, canExecuteWithoutNetwork:false)
        {
        }
    }
}
