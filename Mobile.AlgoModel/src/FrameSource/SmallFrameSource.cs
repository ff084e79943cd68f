using System;
using Core.Tools.Extensions;
using Mobile.AlgoModel.Dispatchers;
using Mobile.AlgoModel.Messages.Initialization;

namespace Mobile.AlgoModel.FrameSource
{
    /// <summary>
    /// Marks the end of a calculation pass: Frame is raised after each CalculateIndicatorMessage has been
    /// handled, and when the indicator is torn down, so that changed output is sent once per pass.
    /// </summary>
    public sealed class SmallFrameSource : IDisposable
    {
        private readonly IMessageExchanger _messageExchanger;

        public SmallFrameSource(IMessageExchanger messageExchanger)
        {
            _messageExchanger = messageExchanger;
            _messageExchanger.Subscribe<CalculateIndicatorMessage>(OnCalculateIndicator);
        }

        public event Action Frame;

        public void RaiseFrame()
        {
            Frame.Raise();
        }

        private void OnCalculateIndicator(CalculateIndicatorMessage message)
        {
            RaiseFrame();
        }

        public void Dispose()
        {
            _messageExchanger.Unsubscribe<CalculateIndicatorMessage>(OnCalculateIndicator);
        }
    }
}
