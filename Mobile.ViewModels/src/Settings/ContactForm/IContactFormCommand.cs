/*
 * A disposable contact form command with a visibility flag.
 */
using Core.Binding.Core;
using System;

namespace Mobile.ViewModels.Settings.ContactForm
{
	public interface IContactFormCommand : IMobileCommand, IDisposable
	{
		bool IsVisible { get; }
	}
}
