/*
 * Relays a create-order click from the action button to its subscribers. Raising it with no
 * subscribers does nothing.
 */
using System;

namespace Mobile.ViewModels.Controls.ActionButton
{
    public class CreateOrderClickedFromActionButtonEventSource : ICreateOrderClickedFromActionButtonEventSource
    {
        public event Action CreateOrderClicked;

        public void Raise()
        {
            CreateOrderClicked?.Invoke();
        }
    }
}
