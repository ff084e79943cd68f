using System.Threading.Tasks;

namespace Mobile.Infrastructure.Application.Startup.Root
{
	/// <summary>
	/// Controls loading of Root View sequentially
	/// so that other components involved
	/// could be adjusted to it.
	/// Initialization is triggered manually
	/// by external code.
	/// Root component should be resolved/created
	/// before initialization.
	/// </summary>
	public interface IRootBootstrapper
	{
		/// <summary>
		/// Initialization task
		/// </summary>
		Task Initialization { get; }

		/// <summary>
		/// Starts initialization
		/// </summary>
		void StartInitialization();
	}
}
