/*
 * Tells whether an exception must be rethrown immediately, and reports exceptions.
 */
using System;

namespace Mobile.Infrastructure.Instrumentation.Log
{
	public interface ILogExceptionsFallbackReporter
	{
		bool MustBeRethrownImmediately(Exception exception);

		void Report(Exception exception);
	}
}
