/*
 * Shared flag and events for a chart fling animation. Each raise method updates IsInProgress
 * before calling handlers, so handlers see the new state. The start event carries the fling
 * duration in milliseconds.
 */
using System;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.Chart.Controllers
{
    public class FlingEffect
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("FlingEffect");

        public event Action<int> FlingStarted;
        public event Action FlingFinished;

        public bool IsInProgress { get; private set; }

        public void RaiseFlingStarted(int flingTimeMilliseconds)
        {
            _logger.Info("FlingStarted");
            IsInProgress = true;
            FlingStarted.Raise(flingTimeMilliseconds);
        }

        public void RaiseFlingFinished()
        {
            IsInProgress = false;
            _logger.Info("FlingFinished");
            FlingFinished.Raise();
        }
    }
}
