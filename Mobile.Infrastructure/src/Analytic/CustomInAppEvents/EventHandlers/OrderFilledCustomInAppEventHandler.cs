/*
 * Logs a filled order as "liveOrderFilled" or "demoOrderFilled", depending on the trading
 * account's environment. Each event carries the broker, symbol, executed volume and order type,
 * and live fills also carry a revenue figure computed from the volume. Fills that arrive before
 * the trading account info repository is ready are dropped, not queued. Dispose detaches from the
 * order repository.
 */
namespace Mobile.Infrastructure.Analytic.CustomInAppEvents.EventHandlers
{
    using System;
    using System.Collections.Generic;
    using Core.Tools.Application.Instrumentation.Log;
    using Core.Tools.Extensions;
    using Mobile.Domain.Account;
    using Mobile.Domain.Application.Ready;
    using Mobile.Domain.Connection;
    using Mobile.Domain.Parameters;
    using Mobile.Domain.Trading.Orders;

    public class OrderFilledCustomInAppEventHandler : CustomInAppEventHandlerBase, IDisposable
    {
        /// <summary>
        /// Fixed divisor that GetRevenue applies to the executed volume.
        /// </summary>
        private const int RevenueDividerFromBrandIni = 40000;

        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        private readonly IOrderRepository _orderRepository;

        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

        public OrderFilledCustomInAppEventHandler(
            ILogEventService logEventService,
            ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider,
            IOrderRepository orderRepository,
            ITradingAccountInfoRepository tradingAccountInfoRepository,
            IBrokerConfigurationRepository brokerConfigurationRepository)
            : base(logEventService, cIdMainConnectionStatusProvider)
        {
            _orderRepository = orderRepository;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _brokerConfigurationRepository = brokerConfigurationRepository;

            _orderRepository.OrderFilled += OnOrderFilled;
        }

        private void OnOrderFilled(OrderFilledEventArgs eventArgs)
        {
            // Without account info the live or demo choice cannot be made, so the fill is skipped
            // rather than logged under either name.
            if (!_tradingAccountInfoRepository.IsReady)
            {
                return;
            }

            var isLiveAccount = _tradingAccountInfoRepository.TradingAccountInfo.Type == EnvironmentType.Live;
            var eventName = isLiveAccount ? "liveOrderFilled" : "demoOrderFilled";

            var filledOrder = eventArgs.Order;

            // The same volume fills the event's volume field and, on live accounts, the revenue,
            // so both come from one reading.
            var volume = filledOrder.ExecutedSize.NotNull().Volume;

            var eventData = new Dictionary<string, string>()
            {
                { "plant", _brokerConfigurationRepository.CurrentBrokerConfiguration.PlantId },
                { "brokerName", _brokerConfigurationRepository.CurrentBrokerConfiguration.ImmutableSimplifiedName },
                { "symbolName", filledOrder.SymbolName },
                { "volume", volume.ToString() },
                { "orderType", filledOrder.OrderType.ToString() },
            };

            if (isLiveAccount)
            {
                // Demo fills carry no revenue key at all.
                eventData["revenue"] = GetRevenue(volume).ToString();
            }

            LogEvent(eventName, eventData);
        }

        /// <summary>
        /// Decimal division, so nothing is rounded to whole numbers. A volume of 100000 gives 2.5,
        /// and a volume of 1000 gives 0.025.
        /// </summary>
        private decimal GetRevenue(decimal volume)
        {
            var revenueDividerFromBrandIni = RevenueDividerFromBrandIni;

            return volume / revenueDividerFromBrandIni;
        }

        public void Dispose()
        {
            _orderRepository.OrderFilled -= OnOrderFilled;
        }
    }
}
