/*
 * Fetches a follower's account equity from the server and pushes fresh values to callbacks
 * registered per plant id and trader login. GetFollowerEquityAsync waits for the communicator to
 * become ready and then sends one equity request. Each trading execution event for a key that has
 * callbacks triggers a new equity request, and a non-null result is handed to every callback for
 * that key. Dispose drops the event subscription and all registrations.
 */
using Core.Container.Attributes;
using Core.Protobuf.Common;
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.JavaMirror.Messages;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Connection;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Equity;
using Mobile.Domain.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CIdAuthentication = Mobile.Domain.CId.Authentication;

namespace Mobile.Infrastructure.Copy.Followers.Equity
{
	[Export(InstanceKind.Instance, CompositionContractNames.CopyContractName, typeof(IFollowerEquityProvider))]
	public class FollowerEquityProvider : IFollowerEquityProvider
	{
		public FollowerEquityProvider(CIdAuthentication.ICIdCommunicator cIdCommunicator, IPrivateCancellationTokenFactory privateCancellationTokenFactory)
		{
			_cIdCommunicator = cIdCommunicator;
			// The subscription lives as long as the provider and is released in Dispose.
			_tradingExecutionEventSubscription = _cIdCommunicator.RegisterCallback<ProtoJMTradingExecutionEvent>(TradingExecutionEventReceived);
			_instanceCancellationToken = privateCancellationTokenFactory.Create();
		}

		public void RegisterEquityUpdateCallback(IFollower follower, Action<decimal> equityUpdateCallback)
		{
			// Callbacks are grouped by plant id plus trader login, so the same login on two
			// different plants stays separate.
			PlantTraderLoginKey key = new PlantTraderLoginKey(follower.PlantId, follower.TraderLogin);

			RegisterCallbackInMap(key, equityUpdateCallback);
		}

		public void UnregisterEquityUpdateCallback(IFollower follower, Action<decimal> equityUpdateCallback)
		{
			PlantTraderLoginKey key = new PlantTraderLoginKey(follower.PlantId, follower.TraderLogin);

			UnRegisterCallbackFromMap(key, equityUpdateCallback);
		}

		public async Task<decimal?> GetFollowerEquityAsync(IFollower follower, IPublicCancellationToken cancellationToken)
		{
			ThreadAssert.IsMain();
			await _cIdCommunicator.ReadyAsync(cancellationToken);

			return await SendFollowerEquityRequestAsync(follower.PlantId, follower.TraderLogin, cancellationToken);
		}

		private async Task<decimal?> SendFollowerEquityRequestAsync(string plantId, long traderLogin, IPublicCancellationToken cancellationToken)
		{
			// This is checked again here because the event path calls this method without awaiting
			// ReadyAsync. A communicator that is not ready returns null instead of sending.
			if (!_cIdCommunicator.IsReady)
				return null;

			ProtoJMGetAccountEquityReq protoJmGetAccountEquityReq = new ProtoJMGetAccountEquityReq
			{
				PlantId = plantId,
				TraderLogin = traderLogin,
			};

			var results = await _cIdCommunicator.SendRequestAsTask<ProtoJMGetAccountEquityRes>(protoJmGetAccountEquityReq, cancellationToken).HandleCancellation();

			// A null result and an unsuccessful reply both map to null.
			if (results == null || !results.Succeed)
				return null;

			// The raw Equity field is converted through the response's precision-aware money
			// helper.
			decimal equity = results.Response.ToMoneyWithPrecision(results.Response.Equity);
			return equity;
		}

		/// <summary>
		/// This is an async void handler: the communicator callback invokes it, nothing awaits it,
		/// and its follow-up request cannot be cancelled.
		/// </summary>
		private async void TradingExecutionEventReceived(ProtoJMTradingExecutionEvent tradingExecutionEvent, string cmdId)
		{
			ThreadAssert.IsMain();

			var plantId = tradingExecutionEvent.PlantId;
			var traderLogin = tradingExecutionEvent.TraderLogin;

			if (!_traderLoginUpdateCallbackMap.TryGetValue(new PlantTraderLoginKey(plantId, traderLogin), out var callbacks))
				return;

			// Unregistering leaves an empty list in the map, so this check stops events for keys
			// with no remaining listeners from sending a request.
			if (callbacks.IsEmpty())
				return;

			var followerEquity = await SendFollowerEquityRequestAsync(plantId, traderLogin, PublicCancellationToken.None);

			if (followerEquity == null)
				return;

			foreach (var callback in callbacks)
			{
				callback(followerEquity.Value);
			}
		}

		private void RegisterCallbackInMap(PlantTraderLoginKey plantTraderLoginKey, Action<decimal> equityUpdateCallback)
		{
			if (!_traderLoginUpdateCallbackMap.TryGetValue(plantTraderLoginKey, out var callbacks))
			{
				_traderLoginUpdateCallbackMap.Add(plantTraderLoginKey, new[] { equityUpdateCallback }.ToList());
				return;
			}

			// The same delegate is never added twice for one key, so each callback fires once per
			// update.
			if (callbacks.Contains(equityUpdateCallback))
				return;

			callbacks.Add(equityUpdateCallback);
		}

		private void UnRegisterCallbackFromMap(PlantTraderLoginKey key, Action<decimal> equityUpdateCallback)
		{
			if (!_traderLoginUpdateCallbackMap.TryGetValue(key, out var callbacks))
				return;

			callbacks.Remove(equityUpdateCallback);
		}

		public void Dispose()
		{
			_tradingExecutionEventSubscription.Dispose();
			_instanceCancellationToken.Cancel();
			_traderLoginUpdateCallbackMap.Clear();
		}

		private readonly CIdAuthentication.ICIdCommunicator _cIdCommunicator;
		private readonly IDictionary<PlantTraderLoginKey, List<Action<decimal>>> _traderLoginUpdateCallbackMap = new Dictionary<PlantTraderLoginKey, List<Action<decimal>>>();
		private readonly IPrivateCancellationToken _instanceCancellationToken;
		private readonly IDisposable _tradingExecutionEventSubscription;
	}
}
