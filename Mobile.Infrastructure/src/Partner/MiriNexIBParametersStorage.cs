/*
 * Reads and changes the partner parameters held in the shared MiriNexIBParametersMemento. Each
 * setter logs, writes one memento field and then asks the persistence service to save the memento
 * type. The returned task is not awaited, so the call returns before the save finishes and a
 * failed save is not seen here. Getters read the memento directly, so they show a change at once.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Partner;
using Mobile.Domain.Persistence;

namespace Mobile.Infrastructure.Partner
{
	[Export(typeof(IMiriNexIBParametersStorage))]
	public class MiriNexIBParametersStorage : IMiriNexIBParametersStorage
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(MiriNexIBParametersStorage));
		
		private readonly MiriNexIBParametersMemento _memento;
		private readonly IPersistenceService _persistenceService;
		
		public MiriNexIBParametersStorage(MiriNexIBParametersMemento memento, IPersistenceService persistenceService)
		{
			_memento = memento;
			_persistenceService = persistenceService;
		}
		
		public string? Nickname => _memento.Nickname;
		public string? InviteLink => _memento.InviteLink;
		public ulong? PartnerIdRequestTimestamp => _memento.PartnerIdRequestTimestamp;
		public string? PartnerId => _memento.PartnerId;

		public void SetNicknameParameter(string nickname)
		{
			_logger.Info("nickname: {0}", nickname);
			_memento.Nickname = nickname;
			_persistenceService.SaveMementoByTypeAsync(typeof(MiriNexIBParametersMemento));
		}

		public void SetInviteLink(string inviteLink)
		{
			_logger.Info("invite link: {0}", inviteLink);
			_memento.InviteLink = inviteLink;
			_persistenceService.SaveMementoByTypeAsync(typeof(MiriNexIBParametersMemento));
		}

		public void SetPartnerIdRequestTimestamp(ulong? timestamp)
		{
			// The timestamp is read as milliseconds for logging only, so 90000 logs as 00:01:30,
			// and null logs empty. The object cast gives both branches one type.
			_logger.Info("timestamp: {0}", timestamp != null ? (object)TimeSpan.FromMilliseconds(timestamp.Value) : string.Empty);
			_memento.PartnerIdRequestTimestamp = timestamp;
			_persistenceService.SaveMementoByTypeAsync(typeof(MiriNexIBParametersMemento));
		}

		public void SetPartnerId(string? partnerId)
		{
			_logger.Info("partner id: {0}", partnerId ?? string.Empty);
			_memento.PartnerId = partnerId;
			_persistenceService.SaveMementoByTypeAsync(typeof(MiriNexIBParametersMemento));
		}

		/// <summary>
		/// Resets all four fields and requests a single save, with no logging, instead of going
		/// through the individual setters.
		/// </summary>
		public void Clear()
		{
			_memento.Nickname = null;
			_memento.InviteLink = null;
			_memento.PartnerIdRequestTimestamp = null;
			_memento.PartnerId = null;
			_persistenceService.SaveMementoByTypeAsync(typeof(MiriNexIBParametersMemento));
		}
	}
}
