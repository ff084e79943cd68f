/*
 * Relays the process-wide AppDomain unhandled-exception notification through its own
 * UnhandledException event. It subscribes in the constructor and unsubscribes in Dispose.
 */
using System;
using Core.Tools.Extensions;

namespace Mobile.Infrastructure.Instrumentation
{
	public class CurrentDomainUnhandledExceptionService : ICurrentDomainUnhandledExceptionService
	{
		public CurrentDomainUnhandledExceptionService()
		{
			AppDomain.CurrentDomain.UnhandledException += CurrentDomainOnUnhandledException;
		}

		public event Action<Exception> UnhandledException;

		private void CurrentDomainOnUnhandledException(object sender, UnhandledExceptionEventArgs unhandledExceptionEventArgs)
		{
			// ExceptionObject is typed object, so the "as" cast passes null when the thrown object
			// is not an Exception.
			UnhandledException.Raise(unhandledExceptionEventArgs.ExceptionObject as Exception);
		}

		public void Dispose()
		{
			AppDomain.CurrentDomain.UnhandledException -= CurrentDomainOnUnhandledException;
		}
	}
}
