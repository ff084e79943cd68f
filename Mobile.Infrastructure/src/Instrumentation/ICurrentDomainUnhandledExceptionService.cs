/*
 * Source of unhandled exceptions, exposed as an Action of Exception event.
 */
using System;

namespace Mobile.Infrastructure.Instrumentation
{
	public interface ICurrentDomainUnhandledExceptionService
	{
		event Action<Exception> UnhandledException;
	}
}
