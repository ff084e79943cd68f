/*
 * Exposes whether the current trading account is limited risk as a bindable property. A calculated
 * field reads IsLimitedRisk from the repository's trading account info and is refreshed whenever
 * that info raises Updated, so bindings are notified of the new value. Dispose removes the Updated
 * handler that the constructor added.
 */
using Core.Container.Attributes;
using Mobile.Domain.Account;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Accounts
{
	[Export(InstanceKind.PerDependency, typeof(ILimitedRiskAwareViewModel))]
	public class LimitedRiskAwareViewModel : ViewModel, ILimitedRiskAwareViewModel
	{
		private readonly ICalculatedField<bool> _isCurrentAccountLimitedRisk;
		private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
		
		public LimitedRiskAwareViewModel(ITradingAccountInfoRepository tradingAccountInfoRepository)
		{
			_tradingAccountInfoRepository = tradingAccountInfoRepository;
			// The calculated field is tied to the IsCurrentAccountLimitedRisk property name so
			// that Refresh raises change notification for that property.
			_isCurrentAccountLimitedRisk = CalculatedFields.CreateCalculatedField(
				this, nameof(IsCurrentAccountLimitedRisk),
				() => _tradingAccountInfoRepository.TradingAccountInfo.IsLimitedRisk);
			_tradingAccountInfoRepository.TradingAccountInfo.Updated += OnTradingAccountInfoUpdated;
		}

		public bool IsCurrentAccountLimitedRisk => _isCurrentAccountLimitedRisk.Value;

		private void OnTradingAccountInfoUpdated()
		{
			_isCurrentAccountLimitedRisk.Refresh();
		}

		public void Dispose()
		{
			_tradingAccountInfoRepository.TradingAccountInfo.Updated -= OnTradingAccountInfoUpdated;
		}
	}
}
