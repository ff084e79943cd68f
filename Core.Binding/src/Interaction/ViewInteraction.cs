using System;

namespace Core.Binding.Interaction
{
    public class ViewInteraction : IViewInteraction
    {
        public event EventHandler Requested;

        /// <summary>
        /// With no view bound, the request is dropped.
        /// </summary>
        public void Request()
        {
            Requested?.Invoke(this, EventArgs.Empty);
        }
    }
}
