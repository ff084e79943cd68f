/*
 * Keeps the push token in a persisted memento and announces changes. Assigning a new value updates
 * the memento, starts a save, logs the token masked and raises TokenChanged. Assigning the current
 * value does nothing.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Persistence;

namespace Mobile.Infrastructure.Pushes.Token.Holder
{
	[Export(typeof(IPushTokenPersistenceService))]
	public class PushTokenPersistenceService : IPushTokenPersistenceService
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(PushTokenPersistenceService));

		private readonly PushTokenHolderMemento _memento;
		private readonly IPersistenceService _persistenceService;

		public PushTokenPersistenceService(
			PushTokenHolderMemento memento,
			IPersistenceService persistenceService)
		{
			ThreadAssert.IsMain();

			_memento = memento;
			_persistenceService = persistenceService;
		}

		public string Token
		{
			get => _memento.Token;
			set
			{
				// Equal values return early, so repeated assignments cause no save, log entry or
				// event.
				if (value == _memento.Token)
				{
					return;
				}

				_memento.Token = value;
				// The save is not awaited, so TokenChanged listeners can run before the write
				// finishes.
				_persistenceService.SaveAsync();

				_logger.Info(value != null ? "QA: Push token saved " + value.SecureString() : "QA: Empty push token saved");

				TokenChanged.Raise();
			}
		}

		public event Action TokenChanged;
	}
}
