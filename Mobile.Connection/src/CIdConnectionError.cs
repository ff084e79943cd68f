using Mobile.Domain.Connection;
using Mobile.LocalizedStrings;

namespace Mobile.Connection
{
	public class CIdConnectionError : ConnectionError
	{
		#region Constructors

		//Domain layer can not handle this error; use default one
		public CIdConnectionError()
			: base(MobileStrings.ConnectionErrorWithSuggestion)
		{ }

		/// <summary>
		/// TimeoutExpired separates a timed-out request from other connection failures; the message
		/// stays the default one.
		/// </summary>
		public CIdConnectionError(bool timeoutExpired) : this()
		{
			TimeoutExpired = timeoutExpired;
		}

		#endregion

		#region Public Properties

		public bool TimeoutExpired { get; }

		#endregion
	}
}
