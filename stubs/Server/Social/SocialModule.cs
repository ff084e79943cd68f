// Stand-in server (stubs/Server/Social): invite and partner requests. A user is invited by another when the app
// sends the attribution of the invite link it was opened with (ProtoSLAttributeReq names the inviter's nickname) or
// the referral it got from an introducing broker's link (ProtoCIDCreateReferralReq names the inviter's account); the
// inviter's invited traders (the badge count), the invited one's partner, and the inviter's referral lists on the
// trading socket (introduced traders, and their deals with the introducing broker's commission) come from that link.
using System;
using System.Linq;
using Core.Protobuf.CId.Messages;
using Core.Protobuf.Server.Common;
using Core.Protobuf.Social;

namespace Server
{
    public sealed partial class User
    {
        /// <summary>The user who invited this one, 0 for none.</summary>
        public long SponsorUserId { get; set; }
    }

    public sealed class SocialModule : IServerModule
    {
        /// <summary>The introducing broker's commission: this share of each invited trader's deal volume in USD, in cents.</summary>
        public const double CommissionPerMillionUsd = 500;
        public const string WebUrl = "https://brightmoor.example/";
        private readonly ServerState _state;

        public SocialModule(ServerState state)
        {
            _state = state;
        }

        public void Register(Dispatcher d)
        {
            d.On<ProtoSLGetMyInvitedTradersReq>((c, r, id) => WithUser(c, id, user =>
                c.Send(new ProtoSLGetMyInvitedTradersRes { TotalActiveInvitedTradersCount = Invited(user).Count(invited => invited.Accounts.Count > 0) }, id)));
            d.On<ProtoSLGetMyPartnerReq>((c, r, id) => WithUser(c, id, user =>
            {
                var sponsor = _state.Users.FirstOrDefault(u => u.Id == user.SponsorUserId);
                if (sponsor == null)
                {
                    c.SendError(id, "SL_PARTNER_NOT_FOUND", "You were not invited by a partner");
                    return;
                }
                c.Send(new ProtoSLGetMyPartnerRes { Nickname = sponsor.Nickname, BrokerReferralLink = ReferralLink(sponsor), Settings = PartnerSettings() }, id);
            }));
            // An invite link's nickname (the app keeps it from the link it was opened with) makes its user the new user's sponsor.
            d.On<ProtoSLAttributeReq>((c, r, id) => WithUser(c, id, user =>
            {
                var sponsor = _state.Users.FirstOrDefault(u => string.Equals(u.Nickname, r.PartnerNickname, StringComparison.OrdinalIgnoreCase));
                if (sponsor == null || sponsor.Id == user.Id || user.SponsorUserId != 0 && user.SponsorUserId != sponsor.Id)
                {
                    c.SendError(id, "SL_ATTRIBUTION_NOT_ALLOWED", sponsor == null ? "No partner with this nickname" : "The user cannot be attributed to this partner");
                    return;
                }
                var isNew = user.SponsorUserId == 0;
                user.SponsorUserId = sponsor.Id;
                _state.Save();
                c.Send(new ProtoSLAttributeRes { PartnerNickname = sponsor.Nickname, BrokerReferralLink = ReferralLink(sponsor), Settings = PartnerSettings() }, id);
                // The sponsor counts the invited users that have an account: one without yet is told of at its first account.
                if (isNew && user.Accounts.Count > 0)
                    EventFeed.Push(_state, sponsor, new ProtoSLNewInvitedTraderEvent());
            }));
            d.On<ProtoCIDPartnerIdByNicknameReq>((c, r, id) =>
            {
                var partner = _state.Users.FirstOrDefault(u => string.Equals(u.Nickname, r.NickName, StringComparison.OrdinalIgnoreCase));
                if (partner == null)
                    c.SendError(id, "CH_PARTNER_NOT_FOUND", "No partner with this nickname");
                else
                    c.Send(new ProtoCIDPartnerIdByNicknameRes { PartnerId = partner.Id.ToString() }, id);
            });
            d.On<ProtoCIDCreateReferralReq>((c, r, id) => WithUser(c, id, user =>
            {
                var sponsor = _state.Users.FirstOrDefault(u => u.Accounts.Any(a => a.Id == r.TraderId || a.Login == r.TraderId));
                if (sponsor == null || sponsor.Id == user.Id || user.SponsorUserId != 0)
                {
                    c.SendError(id, "CH_REFERRAL_NOT_ALLOWED", sponsor == null ? "No such introducing broker" : "The referral cannot be made");
                    return;
                }
                user.SponsorUserId = sponsor.Id;
                _state.Save();
                c.Send(new ProtoCIDCreateReferralRes(), id);
                EventFeed.Push(_state, sponsor, new ProtoSLNewInvitedTraderEvent());
            }));
            d.On<ProtoIntroducedTraderListReq>((c, r, id) => WithUser(c, id, user =>
            {
                var response = new ProtoIntroducedTraderListRes();
                response.IntroducedTrader.AddRange(Invited(user).SelectMany(invited => invited.Accounts.Select(account => (invited, account)))
                    .Where(pair => InRange(pair.account.RegistrationMs, r.FromTimestamp, r.ToTimestamp))
                    .Select(pair => new ProtoIntroducedTrader
                    {
                        CreationDate = pair.account.RegistrationMs, Login = pair.account.Login, TraderId = pair.account.Id, Balance = pair.account.Balance,
                        DepositCurrency = pair.account.DepositCurrency, Name = pair.invited.Nickname, Email = pair.invited.Email, IntroducingBroker = user.Nickname,
                        MonthlyVolumeInUsd = UsdVolume(pair.account, DateTimeOffset.UtcNow.AddDays(-30).ToUnixTimeMilliseconds(), long.MaxValue), MoneyDigits = 2
                    }));
                c.Send(response, id);
            }));
            d.On<ProtoIntroducingBrokerDealListReq>((c, r, id) => WithUser(c, id, user =>
            {
                var response = new ProtoIntroducingBrokerDealListRes();
                response.Deal.AddRange(Invited(user).SelectMany(invited => invited.Accounts)
                    .SelectMany(account => account.Deals.Where(deal => InRange(deal.ExecutionMs, r.FromTimestamp, r.ToTimestamp)).Select(deal => (account, deal)))
                    .OrderByDescending(pair => pair.deal.ExecutionMs)
                    .Select(pair => new ProtoIntroducingBrokerDeal
                    {
                        DealId = pair.deal.Id, SymbolId = pair.deal.SymbolId, ExecutionTimestamp = pair.deal.ExecutionMs, FilledVolume = pair.deal.Volume,
                        Login = pair.account.Login, IbCommissionsPaid = true, IntroducingBrokerCommission = Commission(pair.deal), MoneyDigits = 2
                    }));
                c.Send(response, id);
            }));
        }

        private static string ReferralLink(User sponsor) => WebUrl + "?u=" + Uri.EscapeDataString(sponsor.Nickname ?? "");

        private static ProtoSLPartnerSettings PartnerSettings() => new ProtoSLPartnerSettings { ShowMyPartnerProfileSection = true };

        private System.Collections.Generic.IEnumerable<User> Invited(User user) => _state.Users.Where(u => u.SponsorUserId == user.Id);

        private static bool InRange(long ms, long fromMs, long toMs) => ms >= fromMs && (toMs <= 0 || ms <= toMs);

        private static long UsdVolume(TraderAccount account, long fromMs, long toMs) =>
            account.Deals.Where(deal => InRange(deal.ExecutionMs, fromMs, toMs)).Sum(deal => UsdVolume(deal));

        /// <summary>Deal volume (cents of units) in USD cents, as the client reads it: units × the base asset's USD rate.</summary>
        private static long UsdVolume(TradeDeal deal) => (long)Math.Round(deal.Volume * deal.BaseToUsdConversionRate);

        private static long Commission(TradeDeal deal) => (long)Math.Round(UsdVolume(deal) * CommissionPerMillionUsd / 1_000_000);

        /// <summary>The signed-in user of a hub connection, or the owner of a trading connection's account.</summary>
        private void WithUser(Connection c, string id, Action<User> action)
        {
            var user = c.User ?? (c.Account == null ? null : _state.Users.FirstOrDefault(u => u.Accounts.Any(a => a.Id == c.Account.Id)));
            if (user == null)
                c.SendError(id, "NOT_AUTHORIZED", "Sign in first");
            else
                action(user);
        }
    }
}
