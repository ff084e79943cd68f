using System;

namespace Mobile.ViewModels.Chart.ChartDispatcher
{
    /// <summary>
    /// A protection layer that moves api functions execution to a proper thread.
    /// </summary>
    public interface IChartMessageDispatcher
    {
        void Subscribe<TMessage>(Action<TMessage> callback);

        void Publish(IToUIThreadMessage message);

        /// <summary>
        /// Delivers queued messages; call it on the target thread so callbacks run there.
        /// </summary>
        void ReceiveAllMessages();
    }
}
