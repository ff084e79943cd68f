/*
 * Says whether a connection is required. NoDuty is the zero default.
 */
namespace Mobile.Infrastructure.Connection.ValueSources
{
	public enum ConnectionDuty
	{
		NoDuty = 0,
		MustBeConnected = 1,
	}
}
