/*
 * One disposable email alert entry that exposes only whether it is enabled.
 */
using System;

namespace Mobile.ViewModels.Settings.Alerts
{
	public interface IEmailAlertViewModel : IDisposable
	{
		bool IsEnabled { get; }
	}
}
