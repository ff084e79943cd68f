/*
 * Registers an error string or an exception, each call returning a boolean flag.
 */
using System;

namespace Mobile.Infrastructure.Instrumentation.IntelligenceLogging
{
	public interface ICBraltarSpamPreventionService
	{
		bool RegisterError(string error);

		bool RegisterException(Exception exception);
	}
}
