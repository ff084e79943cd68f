/*
 * Page for becoming a strategy provider, exposing a link string together with copy and share
 * commands.
 */
using System;
using System.ComponentModel;
using Mobile.ViewModels.Base;
using Core.Binding.Core;
using Mobile.ViewModels.Services.Analytic;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders
{
	public interface IBecomeStrategyProviderPageViewModel : INavigatableViewModel, ITitleProvider, IAnalyticIdProvider, INotifyPropertyChanged, IDisposable
	{
		string Link { get; }

		IMobileCommand CopyCommand { get; }

		IMobileCommand ShareCommand { get; }
	}
}
