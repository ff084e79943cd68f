/*
 * Event signature that carries the oldest known item id when more history is requested.
 */
namespace Mobile.Infrastructure.Blotter.Items
{
	public delegate void MoreHistoryRequestedDelegate(long oldestKnownId);
}
