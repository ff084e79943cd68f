/*
 * Help screen hosted in a web view: the URL to load, whether sending an email is offered, and the
 * command that sends it.
 */
using System;
using System.ComponentModel;
using Mobile.ViewModels.Base;
using Core.Binding.Core;
using Mobile.ViewModels.Controls.WebView;
using Mobile.ViewModels.Services.Analytic;

namespace Mobile.ViewModels.Apps.CopyApp.Help
{
	public interface ICopyHelpViewModel : INavigatableViewModel, ITitleProvider, IAnalyticIdProvider, IWebViewContainer, INotifyPropertyChanged, IDisposable
	{
		string Url { get; }

		bool ShowSendEmail { get; }

		IMobileCommand SendEmailCommand { get; }
	}
}
