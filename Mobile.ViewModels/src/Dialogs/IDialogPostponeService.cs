/*
 * PostponeDialogs returns a disposable scope, and PostponeFinished gives a task to await.
 */
using System;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Dialogs
{
	public interface IDialogPostponeService
	{
		IDisposable PostponeDialogs();
		Task PostponeFinished();
	}
}
