/*
 * Derives a title and a hash-code string from an exception.
 */
using System;

namespace Mobile.Infrastructure.Instrumentation.IntelligenceLogging
{
	public interface IExceptionSerializer
	{
		string ComposeTitle(Exception exception);

		string ComposeHashCode(Exception exception);
	}
}
