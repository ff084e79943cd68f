/*
 * Event source for create-order clicks from the action button, with a Raise method.
 */
using System;

namespace Mobile.ViewModels.Controls.ActionButton
{
	public interface ICreateOrderClickedFromActionButtonEventSource
	{
		event Action CreateOrderClicked;
		void Raise();
	}
}
