using Core.Tools.Application;

// ReSharper disable once CheckNamespace

namespace Mobile.Infrastructure.Analytic
{
	/// <summary>
	/// Static entry point for code without injected dependencies. It resolves the service from the
	/// container on every call.
	/// </summary>
	public static class ScreenAnalyticStaticService
	{
	    /// <summary>
	    /// Don't foget to remove suffixes like "page" or "viewmodel" from your class name VIA this static method.
	    /// </summary>
	    public static void TrackScreen(string screenName)
		{
			// Don't use presentation here. We need to avoid unnecessary dependencies here.
            Resolver.Instance
				.Resolve<ViewModels.Services.Analytic.IScreenAnalyticService>()
				.TrackScreen(screenName);
		}
	}
}
