/*
 * Exposes a single IsEnabled flag.
 */
namespace Mobile.ViewModels.Controls
{
	public interface IIsEnabled
	{
		bool IsEnabled { get; }
	}
}
