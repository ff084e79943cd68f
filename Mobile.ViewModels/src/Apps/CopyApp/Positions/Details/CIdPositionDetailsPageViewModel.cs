/*
 * Shows the details page of one copied position. The constructor only keeps the two card
 * factories, and InitializeAsync builds both cards from the position in the parameters, announces
 * them and then clears IsLoading. Until initialization ends both card properties are null, and
 * Dispose allows for that.
 */
using System.Threading.Tasks;
using Core.Container;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.Domain.Copy.Positions;
using Mobile.ViewModels.Apps.CopyApp.Positions.Details.Info;
using Mobile.ViewModels.Apps.CopyApp.Positions.Details.UnrealizedProfitAndLoss;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.CopyApp.Positions.Details
{
	/// <summary>
	/// Details of one copied position: an info card and an unrealized P&amp;L card, both built for the
	/// position passed in the parameters.
	/// </summary>
	public class CIdPositionDetailsPageViewModel : PageViewModel<CIdPositionDetailsPageViewModelParameters>, ICIdPositionDetailsPageViewModel
	{
		private readonly IFactory<ICIdPosition, ICIdPositionDetailsInfoCardViewModel> _infoCardFactory;
		private readonly IFactory<ICIdPosition, ICIdPositionDetailsUnrealizedPnLViewModel> _unrealizedPnLFactory;
		/// <summary>
		/// Starts true so the view shows a loading state before InitializeAsync has built the
		/// cards.
		/// </summary>
		private bool _isLoading = true;

		public CIdPositionDetailsPageViewModel(IMainThreadDispatcher mainThreadDispatcher,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory, IValidationAdapterFactory validationAdapterFactory,
			IFactory<ICIdPosition, ICIdPositionDetailsInfoCardViewModel> infoCardFactory,
			IFactory<ICIdPosition, ICIdPositionDetailsUnrealizedPnLViewModel> unrealizedPnLFactory)
			: base(mainThreadDispatcher, privateCancellationTokenFactory, validationAdapterFactory)
		{
			_infoCardFactory = infoCardFactory;
			_unrealizedPnLFactory = unrealizedPnLFactory;
		}

		public override string Title => LocalizedStrings.MobileStrings.Details;

		public override string AnalyticScreenId => "CopyPositionDetails";

		public bool IsLoading
		{
			get => _isLoading;
			private set => SetProperty(ref _isLoading, value);
		}

		public ICIdPositionDetailsInfoCardViewModel InfoCardViewModel { get; private set; }

		public ICIdPositionDetailsUnrealizedPnLViewModel UnrealizedProfitAndLossViewModel { get; private set; }

		protected override async Task InitializeAsync(CIdPositionDetailsPageViewModelParameters parameters,
			IPublicCancellationToken cancellationToken)
		{
			// The base initialization runs first, and the cards are built only after it completes.
			await base.InitializeAsync(parameters, cancellationToken);

			InfoCardViewModel = _infoCardFactory.Create(parameters.Position);
			UnrealizedProfitAndLossViewModel = _unrealizedPnLFactory.Create(parameters.Position);
			// The auto-properties do not notify on their own, so the view learns of the new cards
			// only through these two calls.
			RaisePropertyChanged(nameof(InfoCardViewModel));
			RaisePropertyChanged(nameof(UnrealizedProfitAndLossViewModel));
			// Cleared last, after both cards exist and have been announced, so the view never
			// leaves the loading state with empty cards.
			IsLoading = false;
		}

		public override void Dispose()
		{
			// The null checks cover a page disposed before InitializeAsync set the cards.
			InfoCardViewModel?.Dispose();
			UnrealizedProfitAndLossViewModel?.Dispose();
			base.Dispose();
		}
	}
}
