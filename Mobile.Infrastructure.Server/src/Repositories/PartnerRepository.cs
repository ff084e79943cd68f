/*
 * Fetches partner ranks for the current trading account's login from the CId server. It turns the
 * reply into a Partner whose current rank is found by id among the translated ranks. Nothing is
 * requested until RequestPartner is called. Each call sends a new request, and each successful
 * reply replaces Partner.
 */
using System;
using System.Linq;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Partner;
using Mobile.Domain.Promises;
using Mobile.Domain.Repositories;
using Mobile.Infrastructure.Server.Translation;

namespace Mobile.Infrastructure.Server.Repositories
{
    /// <summary>
    /// The current trading account's partner ranks, asked of the CId server
    /// (ProtoCIDGetPartnerRanksReq) at each RequestPartner; ready once a reply is in, and Updated is
    /// raised with each.
    /// </summary>
    public class PartnerRepository : ReadyStatusProviderBase, IPartnerRepository
    {
        private readonly ICIdCommunicator _cIdCommunicator;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
        private readonly ITraderRankTranslator _traderRankTranslator;

        public PartnerRepository(ICIdCommunicator cIdCommunicator, ITradingAccountInfoRepository tradingAccountInfoRepository,
            ITraderRankTranslator traderRankTranslator)
        {
            _cIdCommunicator = cIdCommunicator;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _traderRankTranslator = traderRankTranslator;
        }

        public IPartner Partner { get; private set; }

        public event Action Updated;

        public void RequestPartner()
        {
            // The login is read at call time, so a call made after an account switch asks for the
            // new account's ranks.
            var request = new ProtoCIDGetPartnerRanksReq { TraderLogin = _tradingAccountInfoRepository.TradingAccountInfo.Login };
            // Only a success handler is attached. A failed request or a reply of another type
            // leaves Partner, IsReady and Updated untouched.
            _cIdCommunicator.SendRequestAsPromise(request).OnSuccess(result =>
            {
                if (result.Response is ProtoCIDGetPartnerRanksRes response)
                {
                    var ranks = response.Rank.Select(_traderRankTranslator.ToDomain).ToArray();
                    // The current rank falls back to the first rank when no rank has the reply's
                    // CurrentRankId, and it is null when the reply has no ranks. For example,
                    // ranks with ids 1, 2 and 3 and a current id of 5 give rank 1.
                    Partner = new Partner(ranks, ranks.FirstOrDefault(rank => rank.Id == response.CurrentRankId) ?? ranks.FirstOrDefault(),
                        (decimal)response.CurrentMonthVolumeInUsd);
                    // Partner is set before IsReady and Updated, so handlers of either one see the
                    // new value.
                    IsReady = true;
                    Updated?.Invoke();
                }
            });
        }
    }
}
