/*
 * Test-tool command that crashes the app on purpose after a delay: each execution starts a
 * repeating main-thread timer whose tick handler throws.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Core.Tools.Implementation.Threading.Timers;
using Core.Tools.Threading.Timers.PowerConsuming;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools
{
    [Export(InstanceKind.Shared, typeof(ICrashTestWithTimeoutCommand))]
    public class CrashTestWithTimeoutCommand : MobileCommandBase, ICrashTestWithTimeoutCommand
    {
        #region Constants

        /// <summary>
        /// Delay in seconds before the first throw; Seconds() turns 20 into the timer interval.
        /// </summary>
        public const int CrashTestTimeoutSeconds = 20;

        #endregion

        #region Fields

        private readonly IPowerConsumingMainThreadTimerFactory _powerConsumingMainThreadTimerFactory;

        #endregion

        #region Construction

        public CrashTestWithTimeoutCommand(
            IPowerConsumingMainThreadTimerFactory powerConsumingMainThreadTimerFactory)
            : base(true, false)
        {
            _powerConsumingMainThreadTimerFactory = powerConsumingMainThreadTimerFactory;
        }

        #endregion

        #region Base overrides

        protected override void ExecuteForMainThread()
        {
            // The timer is held only in this local. Executing the command twice starts two
            // independent timers, each throwing 20 seconds after its own start.
            var timer = _powerConsumingMainThreadTimerFactory.Create(ScheduleMode.Repeating);
            timer.Interval = CrashTestTimeoutSeconds.Seconds();
            timer.Tick += CrackFromTimer;
            timer.Start();
        }

        #endregion

        #region Private methods

        private void CrackFromTimer()
        {
            // Thrown from the tick handler on the main thread, not from the command, so executing
            // the command itself returns normally.
            throw new Exception("Crash test with timeout");
        }

        #endregion
    }
}
