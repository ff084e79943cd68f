/*
 * Details page for a copy position made of a loading flag, an info card and an unrealized profit
 * and loss card, each from its own view model namespace.
 */
using Mobile.ViewModels.Apps.CopyApp.Positions.Details.Info;
using Mobile.ViewModels.Apps.CopyApp.Positions.Details.UnrealizedProfitAndLoss;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Analytic;

namespace Mobile.ViewModels.Apps.CopyApp.Positions.Details
{
	public interface ICIdPositionDetailsPageViewModel : INavigatableViewModel, ITitleProvider, IAnalyticIdProvider
	{
		bool IsLoading { get; }

		ICIdPositionDetailsInfoCardViewModel InfoCardViewModel { get; }

		ICIdPositionDetailsUnrealizedPnLViewModel UnrealizedProfitAndLossViewModel { get; }
	}
}
