/*
 * Disposable action button command: a visibility flag with its event and a method that raises it,
 * a bindable command, a button type and a caption method.
 */
using System;
using Core.Binding.Core;

namespace Mobile.ViewModels.Controls.ActionButton
{
	public interface IActionButtonCommand: IDisposable
	{
		bool IsVisible { get; }
		IMobileCommand Command { get; }
		ActionButtonType ButtonType { get; }

		string GetCaption();

		event Action IsVisibleChanged;
		void RaiseIsVisibleChanged();
	}
}
