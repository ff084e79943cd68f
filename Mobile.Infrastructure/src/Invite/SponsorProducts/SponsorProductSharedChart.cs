/*
 * Wraps a loaded shared chart as a sponsor product. The id and name come from the chart, and the
 * type name is the localized stream label. Url and Share pass the chart to the share link service,
 * and Url stays empty while that service is not ready. Readiness changes are relayed as
 * Invalidated from construction until Dispose.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Mobile.Domain.Chart.SharedCharts;
using Mobile.Domain.Invite.SponsorProducts;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services;

namespace Mobile.Infrastructure.Invite.SponsorProducts
{
	[Export(typeof(ISponsorProductSharedChart), InstanceKind.Transient)]
	public class SponsorProductSharedChart : ISponsorProductSharedChart
	{
		private readonly ISharedChart _sharedChart;
		private readonly IUserShareLinkService _userShareLinkService;

		public SponsorProductSharedChart(ISharedChart sharedChart, IUserShareLinkService userShareLinkService)
		{
			_sharedChart = sharedChart;
			_userShareLinkService = userShareLinkService;
			_userShareLinkService.IsReadyChanged += RaiseInvalidated;
		}

		public SponsorProductType ProductType => SponsorProductType.SharedChart;
		public long Id => _sharedChart.Id;
		public string ProductName => _sharedChart.Title;
		public string ProductTypeName => MobileStrings.Stream;
		/// <summary>
		/// The URL is evaluated on each access, so it switches from empty to the chart link once
		/// IsReady turns true. Listeners learn of that switch through Invalidated.
		/// </summary>
		public string Url => _userShareLinkService.IsReady ? _userShareLinkService.GetSharedChartUrl(_sharedChart) : string.Empty;
		public bool CanShare => _userShareLinkService.IsReady;
		public event Action Invalidated;

		public Task Share()
		{
			return _userShareLinkService.ShareSharedChart(_sharedChart);
		}

		private void RaiseInvalidated()
		{
			Invalidated?.Invoke();
		}

		public void Dispose()
		{
			_userShareLinkService.IsReadyChanged -= RaiseInvalidated;
		}
	}
}
