/*
 * Declares two static lists of proto message types. The first holds thirteen ping, server time,
 * heartbeat, market data and deal query types. The second holds only the spot event type.
 */
using System;
using System.Collections.Generic;
using Core.Protobuf.CId.Messages;
using Core.Protobuf.Common;
using Core.Protobuf.Server.Common;

namespace Mobile.Connection.Log
{
	public static class ProtoLogLevelHelper
	{     
		public static readonly IEnumerable<Type> TraceLoggedProtoTypes = new[]
		{
			typeof(ProtoProxyPingReq),
			typeof(ProtoPingReq),
			typeof(ProtoServerTimeReq),
			typeof(ProtoCHMarketSentimentEvent),
			typeof(ProtoSpotEvent),
			typeof(ProtoDepthEvent),
			typeof(ProtoProxyPingRes),
			typeof(ProtoHeartbeatEvent),
			typeof(ProtoServerTimeRes),
			typeof(ProtoTraderGetDealReq),
			typeof(ProtoTraderGetDealRes),
			typeof(ProtoDealOffsetListReq),
			typeof(ProtoDealOffsetListRes),
		};

		/// <summary>
		/// Unlike the first list, this is a mutable List in a field that is not readonly, so both
		/// its contents and the reference can change at runtime.
		/// </summary>
		public static List<Type> LogFirstReceiving = new List<Type> { typeof(ProtoSpotEvent) };
	}
}
