/*
 * Adds an optional ErrorCode to a ServerResult. Ok wraps an existing result without a code, and
 * Failure builds a failed result that carries both an error and a code.
 */
namespace Mobile.Domain.CId.ELRONEX
{
	using Mobile.Domain.Connection;
	using Mobile.Domain.Connection.Promises;
	using Mobile.Domain.Trading;

	public class ForgotPasswordResult : ServerResult
	{
		/// <summary>
		/// Succeed and Error are copied from the given result, so a failed result passed to Ok
		/// stays failed, with a null ErrorCode.
		/// </summary>
		public ForgotPasswordResult(ServerResult result, ErrorCode? errorCode) : base(result.Succeed, result.Error)
		{
			ErrorCode = errorCode;
		}

		private ForgotPasswordResult(Error error, ErrorCode errorCode) : base(false, error)
		{
			ErrorCode = errorCode;
		}

		public ErrorCode? ErrorCode { get; }

		public static ForgotPasswordResult Ok(ServerResult result)
			=> new ForgotPasswordResult(result, null);

		public static ForgotPasswordResult Failure(Error error, ErrorCode errorCode)
			=> new ForgotPasswordResult(error, errorCode);
	}
}	
