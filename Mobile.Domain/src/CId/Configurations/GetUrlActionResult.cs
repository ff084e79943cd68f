/*
 * Two sealed result types with the same shape. The url constructor sets Succeed to true, and the
 * error constructor sets Succeed to false and leaves Url unset.
 */
namespace Mobile.Domain.CId.Configurations
{
	// ReSharper disable once InconsistentNaming
	public sealed class GetOAuthUrlActionResult
	{
		public GetOAuthUrlActionResult(string url)
		{
			Url = url;
			Succeed = true;
		}

		public GetOAuthUrlActionResult(GetOAuthUrlActionError error)
		{
			Error = error;
			Succeed = false;
		}

		/// <summary>
		/// Null when the result was built from a url.
		/// </summary>
		public GetOAuthUrlActionError? Error { get; }

		/// <summary>
		/// Null when the result was built from an error, so check Succeed before reading it.
		/// </summary>
		public string Url { get; }

		public bool Succeed { get; }
	}

	public sealed class GetUrlActionResult
	{
		public GetUrlActionResult(string url)
		{
			Url = url;
			Succeed = true;
		}

		public GetUrlActionResult(GetUrlActionError error)
		{
			Error = error;
			Succeed = false;
		}

		public GetUrlActionError? Error { get; }

		public string Url { get; }

		public bool Succeed { get; }
	}
}	
