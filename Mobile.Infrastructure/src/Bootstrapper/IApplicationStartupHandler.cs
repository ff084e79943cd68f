using System;

namespace Mobile.Infrastructure.Bootstrapper
{
	public interface IApplicationStartupHandler
	{
		/// <summary>
		/// Becomes true once Start has run.
		/// </summary>
		bool IsStarted { get; }

		/// <summary>
		/// Just ignore or log hints you don't understand.
		/// </summary>
		void Start(string hint, string pushEvent = null);

		/// <summary>
		/// Raised when navigation goes anywhere other than the login screen.
		/// </summary>
		event Action NavigatesEverywhereExceptLoginScreen;
	}
}
