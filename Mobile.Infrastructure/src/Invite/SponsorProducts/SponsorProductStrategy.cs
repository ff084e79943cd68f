/*
 * Wraps a strategy provider as a sponsor product. The id and name come from the provider, and the
 * type name is the localized strategy label. Url and Share hand the provider to the share link
 * service; Url is empty and CanShare is false until that service is ready. The service's readiness
 * changes are forwarded as Invalidated until Dispose.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Invite.SponsorProducts;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services;

namespace Mobile.Infrastructure.Invite.SponsorProducts
{
	[Export(typeof(ISponsorProductStrategy), InstanceKind.Transient)]
	public class SponsorProductStrategy : ISponsorProductStrategy
	{
		private readonly IStrategyProvider _strategyProvider;
		private readonly IUserShareLinkService _userShareLinkService;

		public SponsorProductStrategy(IStrategyProvider strategyProvider, IUserShareLinkService userShareLinkService)
		{
			_strategyProvider = strategyProvider;
			_userShareLinkService = userShareLinkService;
			_userShareLinkService.IsReadyChanged += RaiseInvalidated;
		}

		public SponsorProductType ProductType => SponsorProductType.Strategy;
		/// <summary>
		/// SetSelectedProduct stores this id, and the persistence service later passes it to the
		/// strategy loader to rebuild this product.
		/// </summary>
		public long Id => _strategyProvider.Id;
		public string ProductName => _strategyProvider.Name;
		public string ProductTypeName => MobileStrings.Strategy;
		public string Url => _userShareLinkService.IsReady ? _userShareLinkService.GetStrategyUrl(_strategyProvider) : string.Empty;
		public bool CanShare => _userShareLinkService.IsReady;
		public event Action Invalidated;

		public Task Share()
		{
			return _userShareLinkService.ShareStrategy(_strategyProvider);
		}

		private void RaiseInvalidated()
		{
			Invalidated?.Invoke();
		}

		/// <summary>
		/// This removes the handler added in the constructor, so readiness changes no longer reach
		/// this instance.
		/// </summary>
		public void Dispose()
		{
			_userShareLinkService.IsReadyChanged -= RaiseInvalidated;
		}
	}
}
