/*
 * Results-and-fees card: realized swaps with their own title, four commission and fee amounts, and
 * gross and net realized profit and loss, all as display text. Swaps and the commissions and fees
 * each have a visibility flag.
 */
using System.ComponentModel;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.DealDetails.ResultsAndFee
{
	public interface IDealDetailsResultsAndFeeCardViewModel : IViewModel, INotifyPropertyChanged
	{
		string RealizedSwaps { get; }
		string RealizedSwapsTitle { get; }
		bool AreSwapsVisible { get; }

		string RealizedBrokerCommission { get; }
		string RealizedPartnerCommission { get; }
		string RealizedCurrencyConversionFee { get; }
		string RealizedCopyTradingCommission { get; }
		bool AreCommissionsAndFeesVisible { get; }

		string GrossRealizedPnL { get; }
		string NetRealizedPnL { get; }
	}
}
