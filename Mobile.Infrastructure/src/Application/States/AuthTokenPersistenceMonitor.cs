/*
 * Starts a persistence save each time the CId login service reports that the auth token changed,
 * until it is disposed.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.CId;
using Mobile.Domain.Persistence;

namespace Mobile.Infrastructure.Application.States
{
	[Export(InstanceKind.Singleton, typeof(IAuthTokenPersistenceMonitor))]
	public class AuthTokenPersistenceMonitor : IAuthTokenPersistenceMonitor, IDisposable
	{
		private readonly ICIdLoginService _cIdLoginService;
		private readonly IPersistenceService _persistenceService;

		public AuthTokenPersistenceMonitor(ICIdLoginService cIdLoginService, IPersistenceService persistenceService)
		{
			_cIdLoginService = cIdLoginService;
			_cIdLoginService.AuthTokenChanged += CIdLoginServiceOnAuthTokenChanged;
			_persistenceService = persistenceService;
		}

		private void CIdLoginServiceOnAuthTokenChanged()
		{
			// The save is not awaited, so the handler returns at once and any failure of the save
			// is not observed here.
			_persistenceService.SaveAsync();
		}

		public void Dispose()
		{
			_cIdLoginService.AuthTokenChanged -= CIdLoginServiceOnAuthTokenChanged;
		}
	}
}
