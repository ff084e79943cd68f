/*
 * Positions tab that lists position rows in a UI-thread collection, with an IsReady flag and a
 * LoadMoreCommand for loading further rows.
 */
using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Core.Binding.Core;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Analytic;

namespace Mobile.ViewModels.Apps.CopyApp.Positions
{
	public interface ICopyPositionsTabViewModel : ITabViewModel, IAnalyticIdProvider, ITitleProvider, IDisposable
	{
		IUIThreadCollection<ICIdPositionViewModel> Positions { get; }

		bool IsReady { get; }

		IMobileCommand LoadMoreCommand { get; }
	}
}
