/*
 * A parameterless Initialize hook for the mobile exception handler.
 */
namespace Mobile.Infrastructure.Instrumentation
{
	public interface IMobileExceptionHandler
	{
		void Initialize();
	}
}
