/*
 * Caches guaranteed-stop-loss schedules fetched from the server by id and keeps the cached ones
 * current. GetScheduleById first returns an in-flight promise for the same id, then a cached
 * schedule. Otherwise it sends a request whose success stores the translated schedule and
 * completes the promise. Server change events update only schedules already in the cache, in
 * place, and any change in the communicator's readiness empties the cache. Dispose detaches both
 * handlers before the base class disposes.
 */
using Core.Container.Attributes;
using Core.Protobuf.Server.Common;
using Core.Tools.Application;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using JetBrains.Annotations;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Promises;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.GuaranteedStopLoss;
using System;
using System.Collections.Generic;

namespace Mobile.Infrastructure.Symbols
{
	[Export(typeof(IGslScheduleRepository))]
	public class GslScheduleRepository : ReadyStatusWrapper, IGslScheduleRepository
	{
		[NotNull] private readonly IGslScheduleTranslator _gslScheduleTranslator;
		[NotNull] private readonly IServerCommunicator _serverCommunicator;
		/// <summary>
		/// Requests in flight, keyed by schedule id, so concurrent callers for the same id share
		/// one promise and one server request.
		/// </summary>
		[NotNull] private readonly Dictionary<long, Promise<GetScheduleResult>> _pendingPromises = new Dictionary<long, Promise<GetScheduleResult>>();
		/// <summary>
		/// Entries are updated in place by HandleGslScheduleChangedEvent rather than replaced.
		/// </summary>
		[NotNull] private readonly Dictionary<long, GslSchedule> _schedulesDictionary = new Dictionary<long, GslSchedule>();

		public GslScheduleRepository(IServerCommunicator serverCommunicator, IGslScheduleTranslator gslScheduleTranslator) : base(serverCommunicator)
		{
			_serverCommunicator = serverCommunicator;
			_gslScheduleTranslator = gslScheduleTranslator;

			_serverCommunicator.RegisterCallback<ProtoGSLScheduleChangedEvent>(HandleGslScheduleChangedEvent);

			_serverCommunicator.IsReadyChanged += OnServerCommunicatorIsReadyChanged;
		}

		public IPromise<GetScheduleResult> GetScheduleById(long scheduleId)
		{
			Promise<GetScheduleResult> scheduleRequestPromise = _pendingPromises.GetItemOrDefault(scheduleId);
			if (scheduleRequestPromise != null)
			{
				return scheduleRequestPromise;
			}

			if (_schedulesDictionary.ContainsKey(scheduleId) == true)
			{
				return Promise.WithResult(new GetScheduleResult(_schedulesDictionary[scheduleId]));
			}

			Promise<GetScheduleResult> promise = new Promise<GetScheduleResult>();
			_pendingPromises[scheduleId] = promise;

			ProtoTraderGetGSLScheduleReq request = new ProtoTraderGetGSLScheduleReq
			{
				ScheduleId = (UInt64)scheduleId
			};

			_serverCommunicator.SendRequestAsPromise(request).OnSuccess(response =>
			{
				ProtoTraderGetGSLScheduleRes scheduleResponse = (ProtoTraderGetGSLScheduleRes)response.Response;
				GslSchedule schedule = _gslScheduleTranslator.ToDomain(scheduleResponse.Schedule);
				_schedulesDictionary[scheduleId] = schedule;
				promise.RaiseCompleted(new GetScheduleResult(schedule));
			}).OnFailure(response =>
			{
				// A failure caches nothing, so the next call for this id sends a new request.
				promise.RaiseCompleted(new GetScheduleResult(response.Error));
			}).OnCompleted(response =>
			{
				// Removing the id after success or failure lets later calls hit the cache or
				// retry, instead of receiving the finished promise again.
				_pendingPromises.Remove(scheduleId);
			});

			return promise;
		}

		private void OnServerCommunicatorIsReadyChanged()
		{
			// Readiness changes in either direction drop every cached schedule, so schedules are
			// fetched anew afterwards; pending promises are left alone.
			_schedulesDictionary.Clear();
		}

		private void HandleGslScheduleChangedEvent(ProtoGSLScheduleChangedEvent scheduleChangedEvent, string messageId)
		{
			long scheduleId = scheduleChangedEvent.Schedule.ScheduleId;
			GslSchedule schedule = _schedulesDictionary.GetItemOrDefault(scheduleId);
			// Events for schedules nobody has requested yet are ignored; those are fetched fresh
			// on their first request.
			if (schedule != null)
			{
				GslSchedule scheduleFromServer = _gslScheduleTranslator.ToDomain(scheduleChangedEvent.Schedule);
				schedule.UpdateFrom(scheduleFromServer);
			}
		}

		public override void Dispose()
		{
			_serverCommunicator.UnregisterCallback<ProtoGSLScheduleChangedEvent>(HandleGslScheduleChangedEvent);

			_serverCommunicator.IsReadyChanged -= OnServerCommunicatorIsReadyChanged;

			base.Dispose();
		}
	}
}
