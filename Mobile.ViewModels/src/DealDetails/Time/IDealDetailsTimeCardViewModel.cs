/*
 * Time card: matching, opening, execution and closing times as text; opening time has no
 * visibility flag, the other three do.
 */
using System.ComponentModel;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.DealDetails.Time
{
	public interface IDealDetailsTimeCardViewModel : IViewModel, INotifyPropertyChanged
	{
		string MatchingTime { get; }
		string OpeningTime { get; }
		string ExecutionTime { get; }
		string ClosingTime { get; }

		bool IsClosingTimeVisible { get; }
		bool IsMatchingTimeVisible { get; }
		bool IsExecutionTimeVisible { get; }
	}
}
