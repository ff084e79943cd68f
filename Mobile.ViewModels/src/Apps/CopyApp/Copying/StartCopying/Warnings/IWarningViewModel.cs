/*
 * One warning or error row with its message, an IsError flag to tell the two kinds apart, and an
 * optional tooltip signalled by HasTooltip together with its command.
 */
using System;
using System.ComponentModel;
using Core.Binding.Core;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.Warnings
{
	public interface IWarningViewModel : IViewModel, INotifyPropertyChanged, IDisposable
	{
		string Message { get; }

		bool HasTooltip { get; }

		bool IsError { get; }

		IMobileCommand ShowTooltipCommand { get; }
	}
}
