/*
 * Chart tutorial prompt dialog with one command for each of the three
 * ChartTutorialConfirmationResult answers.
 */
using System;
using Core.Binding.Core;
using Mobile.ViewModels.Dialogs.Base;

namespace Mobile.ViewModels.Dialogs.ChartTutorialConfirmationDialog
{
	public interface IChartTutorialConfirmationDialogFragmentViewModel : IDialogViewModel, IDisposable
	{
		IMobileCommand NoThanksCommand { get; }
		IMobileCommand LaterCommand { get; }
		IMobileCommand StartCommand { get; }
	}
}
