/*
 * Predicate that tells whether a given exception is recognized.
 */
using System;

namespace Mobile.Infrastructure.Instrumentation.ExceptionRecognizer
{
	public interface IExceptionRecognizer
	{
		bool IsRecognized(Exception exception);
	}
}
