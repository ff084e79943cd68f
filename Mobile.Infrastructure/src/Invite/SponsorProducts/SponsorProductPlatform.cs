/*
 * Represents the whole platform as a sponsor product, with the fixed id 0, the build's product
 * name and an empty type name. Url and CanShare depend on the share link service being ready;
 * until then Url is empty and CanShare is false. Readiness changes are relayed as Invalidated from
 * construction until Dispose.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Invite.SponsorProducts;
using Mobile.ViewModels.Services;

namespace Mobile.Infrastructure.Invite.SponsorProducts
{
	[Export(typeof(ISponsorProductPlatform), InstanceKind.Transient)]
	public class SponsorProductPlatform : ISponsorProductPlatform
	{
		private readonly IUserShareLinkService _userShareLinkService;

		public SponsorProductPlatform(Domain.Application.Configuration.IBuildConfiguration buildConfiguration,
			IUserShareLinkService userShareLinkService)
		{
			_userShareLinkService = userShareLinkService;
			ProductName = buildConfiguration.ProductName;
			_userShareLinkService.IsReadyChanged += RaiseInvalidated;
		}

		public SponsorProductType ProductType => SponsorProductType.Platform;
		/// <summary>
		/// This is the same id 0 that the persistence service stores when it falls back to the
		/// platform.
		/// </summary>
		public long Id => 0;
		public string ProductName { get; }
		public string ProductTypeName => string.Empty;
		public string Url => _userShareLinkService.IsReady ? _userShareLinkService.GetPlatformUrl() : string.Empty;
		public bool CanShare => _userShareLinkService.IsReady;
		public event Action Invalidated;

		public Task Share()
		{
			return _userShareLinkService.SharePlatform();
		}

		private void RaiseInvalidated()
		{
			Invalidated?.Invoke();
		}

		/// <summary>
		/// The link service's event holds a reference to this instance until this unsubscription
		/// runs.
		/// </summary>
		public void Dispose()
		{
			_userShareLinkService.IsReadyChanged -= RaiseInvalidated;
		}
	}
}
