/*
 * Buffers raw pushes on the main thread and feeds each through a filter, a translator and a
 * listener. Until StartProcessing resolves those three from the container, enqueued pushes wait in
 * the queue. StartProcessing then drains the queue, and later Enqueue calls drain it at once.
 * Pushes that fail the filter or translate to null are logged and dropped.
 */
using System.Collections.Generic;
using Core.Container;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Threading.Asserts;
using Mobile.Infrastructure.Extensions;
using Mobile.Infrastructure.Pushes.Messages.Notifications;

namespace Mobile.Infrastructure.Pushes.Messages
{
	public class PushProcessingService : IPushProcessingService
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(PushProcessingService));

		/// <summary>
		/// The public entry points assert the main thread, so the queue is touched only there and
		/// has no locking.
		/// </summary>
		private readonly Queue<IPushData> _queue = new();

		private IPushFilter _filter;
		private IPushListener _listener;
		private IPushTranslator _translator;

		public void StartProcessing(IComponentContext mainContainer)
		{
			ThreadAssert.IsMain();

			_translator = mainContainer.Resolve<IPushTranslator>();
			_filter = mainContainer.Resolve<IPushFilter>();
			_listener = mainContainer.Resolve<IPushListener>();

			TryToProcessAllPushes();
		}

		public void Enqueue(IPushData pushData)
		{
			ThreadAssert.IsMain();

			_queue.Enqueue(pushData);

			TryToProcessAllPushes();
		}

		private void TryToProcessAllPushes()
		{
			// All three dependencies are assigned together, so a null listener means
			// StartProcessing has not run yet and pushes stay queued.
			if (_listener is null)
			{
				_logger.Info($"CTXM-11095 {nameof(_listener)} == null");
				return;
			}

			while (_queue.Count > 0)
			{
				var pushData = _queue.Dequeue();

				TranslatePush(pushData);
			}
		}

		private void TranslatePush(IPushData pushData)
		{
			var pushContentInfo = pushData.FormatForLog();

			if (_filter.Matches(pushData) == false)
			{
				_logger.Info("CTXM-11095 Push doesn't match filter. " + pushContentInfo);
				return;
			}

			_logger.Info("Start push translation. " + pushContentInfo);

			var push = _translator.Translate(pushData);

			if (push is null)
			{
				_logger.Warn("CTXM-11095 Push translation error. The event type is empty or not recognized. Push must provide `event_type` or `category`.");
				return;
			}

			_logger.Info("Push translated. " + pushContentInfo);

			_listener.OnPushReceived(push);
		}
	}
}
