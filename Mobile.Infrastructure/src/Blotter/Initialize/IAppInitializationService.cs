/*
 * A parameterless, synchronous initialization hook in the blotter namespace.
 */
namespace Mobile.Infrastructure.Blotter.Initialize
{
	public interface IAppInitializationService
	{
		void Initialize();
	}
}
