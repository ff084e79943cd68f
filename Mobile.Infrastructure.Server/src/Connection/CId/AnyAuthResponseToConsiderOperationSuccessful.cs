namespace Mobile.Infrastructure.Server.Connection.CId
{
	/// <summary>
	/// The response handed to an authentication strategy when there is no server response to pass on
	/// (already authenticated, or the server accepted the request with an empty response).
	/// </summary>
	public sealed class AnyAuthResponseToConsiderOperationSuccessful
	{
	}
}
