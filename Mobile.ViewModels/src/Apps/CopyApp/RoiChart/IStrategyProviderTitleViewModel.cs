/*
 * Title header for a strategy provider, with demo and live flags and the title text.
 */
using System.ComponentModel;

namespace Mobile.ViewModels.Apps.CopyApp.RoiChart
{
	public interface IStrategyProviderTitleViewModel : INotifyPropertyChanged
	{
		bool IsDemo { get; }

		bool IsLive { get; }

		string Title { get; }
	}
}
