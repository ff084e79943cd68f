/*
 * Disposable, change-notifying pair of a title and a command.
 */
using System;
using System.ComponentModel;
using Core.Binding.Core;

namespace Mobile.ViewModels.Commands.CommandViewModel
{
	public interface ICommandViewModel : INotifyPropertyChanged, IDisposable
	{
		string Title { get; }
		IMobileCommand Command { get; }
	}
}
