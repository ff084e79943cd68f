/*
 * Computes a fingerprint string for an exception by joining the innermost exception's type name
 * with its stack trace after the injected cleaner has cleared and cut it. The text is UTF-8
 * encoded and hashed with 64-bit SpookyHash V2, and the result is returned as hex, so exceptions
 * with the same type and cleaned trace give the same string.
 */
using System;
using System.Text;
using Core.Tools.Application.Exceptions;
using Mobile.ViewModels.Instrumentation.Exceptions;
using System.Data.HashFunction.SpookyHash;


namespace Mobile.Infrastructure.Application.Exceptions
{
	public class HashCodeCalculator : IHashCodeCalculator
	{
		private const int HashSizeInBits = 64;
		private readonly IStackTraceCleaner _stackTraceCleaner;

		private readonly ISpookyHashV2 _spookyHashGenerator =
			SpookyHashV2Factory.Instance.Create(new SpookyHashConfig {HashSizeInBits = HashSizeInBits});

		public HashCodeCalculator(IStackTraceCleaner stackTraceCleaner)
		{
			_stackTraceCleaner = stackTraceCleaner;
		}

		public string CalculateHashCode(Exception exception)
		{
			var baseException = exception.GetBaseException();
			// Only the short type name is used, without the namespace.
			var exceptionTypeFullName = baseException.GetType().Name;
			// When the base exception has no trace, for example because it was never thrown, the
			// outer exception's trace is used instead.
			var stackTrace = baseException.StackTrace ?? exception.StackTrace;
			var cleanAndCutStackTrace = _stackTraceCleaner.ClearAndCut(stackTrace);
			return CalculateHash(exceptionTypeFullName + cleanAndCutStackTrace);
		}

		private string CalculateHash(string customString)
		{
			return _spookyHashGenerator
                .ComputeHash(Encoding.UTF8.GetBytes(customString))
                .AsHexString();
		}
	}
}
