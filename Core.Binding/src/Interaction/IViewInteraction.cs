using System;

namespace Core.Binding.Interaction
{
    /// <summary>
    /// A request from a view model to its view (e.g. "go back"). The view model calls Request; the view,
    /// bound through BindViewInteraction, handles Requested.
    /// </summary>
    public interface IViewInteraction
    {
        event EventHandler Requested;

        void Request();
    }
}
