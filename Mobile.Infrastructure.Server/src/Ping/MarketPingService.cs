/*
 * Market-data version of the ping loop: it supplies the request type and connects
 * MarketPingResponse replies to the base reply handler.
 */
using Mobile.Domain.Connection;
using Mobile.Infrastructure.Server.Responses;
using Core.Container.Attributes;
using Core.Tools.Threading.Timers.PowerConsuming;
using Core.Tools.Time;

namespace Mobile.Infrastructure.Server.Ping
{
	[Export(InstanceKind.Singleton, typeof (IMarketPingService))]
	public class MarketPingService : PingService, IMarketPingService
	{
		public MarketPingService(IServerCommunicator serverCommunicator,
		                         IPowerConsumingMainThreadTimerFactory timerFactory,
		                         IStopwatchFactory stopWatchFactory)
			: base(serverCommunicator, timerFactory, stopWatchFactory)
		{
			// The base constructor runs first and may already call CreatePingRequest, so that
			// override must not depend on state set in this constructor.
			ServerCommunicator.RegisterCallback<MarketPingResponse>(OnPingResponse);
		}

		protected override object CreatePingRequest()
		{
			return new MarketPingRequest();
		}

		protected override void OnDispose()
		{
			ServerCommunicator.UnregisterCallback<MarketPingResponse>(OnPingResponse);
		}
	}
}
