/*
 * Event source raised after the UI back stack changes. Raising asserts the main thread and logs
 * before notifying handlers.
 */
using System;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;

namespace Mobile.ViewModels.Services.Navigation
{
    public class UIBackStackMainThreadEventSource : IUIBackStackMainThreadEventSource
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(UIBackStackMainThreadEventSource));

        /// <summary>
        /// Handlers subscribe here, and nothing in this class unsubscribes them.
        /// </summary>
        public event Action AfterUIBackStackChanged;

        public void RaiseAfterUIBackStackChanged()
        {
            ThreadAssert.IsMain();
            _logger.Info("Raise AfterUIBackStackChanged");
            AfterUIBackStackChanged.Raise();
        }
    }
}
