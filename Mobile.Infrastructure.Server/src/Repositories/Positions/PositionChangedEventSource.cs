/*
 * Relays position-change proto events of one type from the server communicator to PositionChanged
 * subscribers, together with each event's cmdId. The callback is registered in the constructor, so
 * events that arrive before Start, or after Suspend, are queued in arrival order and replayed on
 * the next Start. Reset drops the queue, and Dispose unregisters the callback.
 */
using System;
using System.Collections.Generic;
using Core.Protobuf.Server.Common;
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Server.Repositories.Positions
{
	public class PositionChangedEventSource<TProtoEvent> : IPositionChangedEventSource<TProtoEvent>
		where TProtoEvent : IProtoPositionChangedEvent
	{
		private readonly IServerCommunicator _serverCommunicator;
		private readonly List<Tuple<string, TProtoEvent>> _pendingEvents = new();
		private bool _isStarted;

		public PositionChangedEventSource(IServerCommunicator serverCommunicator)
		{
			_serverCommunicator = serverCommunicator;

			_serverCommunicator.RegisterCallback<TProtoEvent>(OnProtoChangedEvent);
		}

		public void Start()
		{
			if (_isStarted)
			{
				return;
			}

			_isStarted = true;
			// Iterates over a copy, so a handler that changes the pending list during replay does
			// not break the enumeration.
			foreach (var evt in _pendingEvents.ToArray())
			{
				RaiseChanged(evt.Item1, evt.Item2);
			}

			_pendingEvents.Clear();
		}

		public void Suspend()
		{
			_isStarted = false;
		}

		public void Reset()
		{
			_pendingEvents.Clear();
		}

		public event Action<string, TProtoEvent> PositionChanged;

		private void OnProtoChangedEvent(TProtoEvent @event, string cmdId)
		{
			if (_isStarted)
			{
				RaiseChanged(cmdId, @event);
			}
			else
			{
				_pendingEvents.Add(new Tuple<string, TProtoEvent>(cmdId, @event));
			}
		}

		private void RaiseChanged(string cmdId, TProtoEvent protoEvent)
		{
			PositionChanged?.Invoke(cmdId, protoEvent);
		}

		public void Dispose()
		{
			_serverCommunicator.UnregisterCallback<TProtoEvent>(OnProtoChangedEvent);
		}
	}
}
