/*
 * Volume card: filled, opening and requested sizes, each with a title; USD volumes for filled and
 * closing amounts under one flag; and client buy and sell volumes under another.
 */
using System.ComponentModel;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.DealDetails.Volume
{
	public interface IDealDetailsVolumeCardViewModel : IViewModel, INotifyPropertyChanged
	{
		string FilledSizeTitle { get; }
		string FilledSizeValue { get; }

		string OpeningSizeValue { get; }
		string OpeningSizeTitle { get; }

		string ClosingUsdVolume { get; }

		string RequestedSizeValue { get; }
		string RequestedSizeTitle { get; }

		string FilledUsdVolume { get; } // if empty, it's not displayed
		bool AreUsdVolumesVisible { get; }

		bool AreBuySellFieldsVisible { get; }
		string ClientBuysVolume { get; }
		string ClientSellsVolume { get; }
	}
}
