/*
 * Registers for spot events and for connection readiness at construction, and raises QuoteReceived
 * with each event translated into a quote. Subscribe and Unsubscribe each send one request that
 * carries all the given ids, and they keep the subscribed marks through the shared changer.
 * Dispose removes the callback and the handler.
 */
using System;
using Core.Container.Attributes;
using Core.Protobuf.Server.Common;
using Core.Tools.Extensions;
using Mobile.Domain.Connection;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Infrastructure.Server.Symbol.Quotes;

namespace Mobile.Infrastructure.Server.Symbol
{
	/// <summary>
	/// Sends spot subscribe and unsubscribe requests and turns spot events into quotes. A symbol
	/// counts as subscribed once the server accepted the request; a lost connection forgets all.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(ISpotQuoteReceiveClient), typeof(ISpotQuoteSubscriptionClient))]
	public sealed class SpotQuoteClient : ISpotQuoteReceiveClient, ISpotQuoteSubscriptionClient, IDisposable
	{
		private readonly IServerCommunicator _serverCommunicator;
		private readonly IProtoSpotEventToSpotQuoteTranslator _translator;
		private readonly IIsSymbolSubscribedChanger _isSymbolSubscribedChanger;

		public SpotQuoteClient(IServerCommunicator serverCommunicator, IProtoSpotEventToSpotQuoteTranslator translator,
			IIsSymbolSubscribedChanger isSymbolSubscribedChanger)
		{
			_serverCommunicator = serverCommunicator;
			_translator = translator;
			_isSymbolSubscribedChanger = isSymbolSubscribedChanger;

			_serverCommunicator.RegisterCallback<ProtoSpotEvent>(OnSpotEvent);
			_serverCommunicator.IsReadyChanged += OnServerCommunicatorIsReadyChanged;
		}

		public event Action<ISpotQuote> QuoteReceived;

		public event Action<long[]> SubscribedTo;

		public void Subscribe(long[] symbolIds)
		{
			var request = new ProtoSubscribeSpotQuotesReq();
			request.SymbolId.AddRange(symbolIds);

			// The success callback captures the caller's array, so changing the array before the
			// answer changes which ids are marked. On failure nothing is marked and SubscribedTo
			// is not raised.
			_serverCommunicator.SendRequestAsPromise(request).OnSuccess(_ =>
			{
				_isSymbolSubscribedChanger.SetSubscribed(symbolIds);
				SubscribedTo.Raise(symbolIds);
			});
		}

		/// <summary>
		/// The symbols stop counting as subscribed at once, before the server answers.
		/// </summary>
		public void Unsubscribe(long[] symbolIds)
		{
			_isSymbolSubscribedChanger.SetUnsubscribed(symbolIds);

			var request = new ProtoUnsubscribeSpotQuotesReq();
			request.SymbolId.AddRange(symbolIds);
			// Sent without watching the result, so a failed request still leaves the ids marked
			// unsubscribed.
			_serverCommunicator.SendRequest(request);
		}

		private void OnSpotEvent(ProtoSpotEvent protoSpotEvent, string cmdId)
		{
			// Every spot event is passed on, whether or not its symbol is marked subscribed; cmdId
			// is not used.
			QuoteReceived.Raise(_translator.Translate(protoSpotEvent));
		}

		private void OnServerCommunicatorIsReadyChanged()
		{
			if (!_serverCommunicator.IsReady)
			{
				// Only the loss of readiness is handled; nothing is subscribed again when it
				// returns.
				_isSymbolSubscribedChanger.Clear();
			}
		}

		public void Dispose()
		{
			_serverCommunicator.UnregisterCallback<ProtoSpotEvent>(OnSpotEvent);
			_serverCommunicator.IsReadyChanged -= OnServerCommunicatorIsReadyChanged;
		}
	}
}
