/*
 * Dialog offering live and demo account commands plus ChangeMiriNexIdCommand, with body text.
 * ResultTask yields the outcome, the same value type that ShowDialog returns.
 */
using System;
using System.Threading.Tasks;
using Core.Binding.Core;
using Mobile.ViewModels.Dialogs.Base;

namespace Mobile.ViewModels.Dialogs.CreateFirstAccountInBrowserDialog
{
    public interface ICreateFirstAccountInBrowserDialogViewModel : IDialogViewModel, IDisposable
	{
		IMobileCommand OpenLiveAccountCommand { get; }
		IMobileCommand OpenDemoAccountCommand { get; }
		IMobileCommand ChangeMiriNexIdCommand { get; }
		Task<CreateFirstAccountInBrowserDialogResult> ResultTask { get; }

		string Content { get; }
	}
}
