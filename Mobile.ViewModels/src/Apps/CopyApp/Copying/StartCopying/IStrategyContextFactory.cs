/*
 * Creates strategy contexts; each implements IDisposable.
 */
namespace Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying
{
	public interface IStrategyContextFactory
	{
		IStrategyContext Create();
	}
}
