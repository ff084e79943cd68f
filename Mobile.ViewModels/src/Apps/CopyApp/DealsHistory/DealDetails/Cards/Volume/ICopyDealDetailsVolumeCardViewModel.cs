/*
 * Copy-deal volume card exposing the closing volume as a preformatted string.
 */
using System.ComponentModel;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.DealsHistory.DealDetails.Cards.Volume
{
	public interface ICopyDealDetailsVolumeCardViewModel : IViewModel, INotifyPropertyChanged
	{
		string ClosingVolume { get; }
	}
}
