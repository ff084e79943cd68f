/*
 * Supplies the readiness check with its status sources. These are the trading account info
 * repository, the server communicator and the server date-time repository, all injected through
 * the constructor.
 */
using System.Collections.Generic;

using Mobile.Domain.Account;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Connection;
using Mobile.Domain.Time;

using Core.Container.Attributes;

namespace Mobile.Infrastructure
{
    [Export(typeof(IReadyMonitorProvider))]
    public class MobileReadyMonitorProvider : IReadyMonitorProvider
    {
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
        private readonly IServerCommunicator _serverCommunicator;
        private readonly IServerDateTimeRepository _serverDateTimeRepository;

        public MobileReadyMonitorProvider(ITradingAccountInfoRepository tradingAccountInfoRepository,
                                          IServerCommunicator serverCommunicator,
                                          IServerDateTimeRepository serverDateTimeRepository)
        {
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _serverCommunicator = serverCommunicator;
            _serverDateTimeRepository = serverDateTimeRepository;
        }

        /// <summary>
        /// This is an iterator, so nothing runs until the caller enumerates it. Each enumeration
        /// yields the same three injected instances, always in this order. All three parameter
        /// types must convert to IReadyStatusProvider, or the yield statements would not compile.
        /// </summary>
        public IEnumerable<IReadyStatusProvider> GetReadyMonitors()
        {
            yield return _tradingAccountInfoRepository;
            yield return _serverCommunicator;
            yield return _serverDateTimeRepository;
        }
    }
}
