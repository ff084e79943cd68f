/*
 * Composes CBraltar strings: an exception parameter, an error subject from a description, and a
 * subject for an exception.
 */
using System;

namespace Mobile.Infrastructure.Instrumentation.IntelligenceLogging
{
	public interface ICBraltarErrorComposer
	{
		string ComposeExceptionParameter(Exception exception);

		string ComposeErrorSubject(string description);

		string ComposeSubjectForException(Exception exception);
	}
}
