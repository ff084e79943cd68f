/*
 * Derives monthly USD volumes for a partner's group. The partner's own volume comes from the
 * partner repository; client and sub-partner volumes come from introduced traders, split on
 * IsPartner. PartnerVolume is cached and refreshed on partner or trader changes. Client and
 * sub-partner volumes are recomputed over the current items on every read. Updated is raised after
 * every change of either kind, and each consumer gets its own instance through the factory
 * instance kind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Partner;
using Mobile.Domain.Repositories;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter
{
    public interface IPartnerGroupCalculationService
    {
        decimal PartnerVolume { get; }
        decimal ClientVolume { get; }
        decimal SubPartnerVolume { get; }
        decimal TotalGroupVolume { get; }
        event Action Updated;
    }

    [Export(typeof(IPartnerGroupCalculationService), InstanceKind = InstanceKind.Factory)]
    public class PartnerGroupCalculationService : IPartnerGroupCalculationService
    {
        private readonly IIntroducedTradersRepository _introducedTradersRepository;
        private readonly IPartnerRepository _partnerRepository;

        public PartnerGroupCalculationService(IIntroducedTradersRepository introducedTradersRepository,
                                              IPartnerRepository partnerRepository
                                             )
        {
            _introducedTradersRepository = introducedTradersRepository;
            _partnerRepository = partnerRepository;

            _partnerRepository.Updated += UpdateValues;
            _introducedTradersRepository.Items.Changed += UpdateValues;

            UpdateValues();
        }

        public decimal PartnerVolume { get; private set; }

        public decimal ClientVolume => GetClients()
            .Sum(t => t.MonthlyVolumeInUsd);

        /// <summary>
        /// Sub-partners also add their own group volume. For example, volume 100 with group volume
        /// 400 contributes 500, while a client contributes only its own volume.
        /// </summary>
        public decimal SubPartnerVolume => GetSubPartners()
            .Sum(t => t.MonthlyVolumeInUsd + t.GroupMonthlyVolumeInUsd);

        /// <summary>
        /// Example: clients 200, sub-partners 500, partner 300 gives a total of 1000. Each read
        /// re-sums the trader items.
        /// </summary>
        public decimal TotalGroupVolume => ClientVolume + SubPartnerVolume + PartnerVolume;

        public event Action Updated;

        private void UpdateValues()
        {
            // Until the partner repository is ready, PartnerVolume keeps its last value, which is
            // 0 before the first ready update. Updated is still raised.
            if (_partnerRepository.IsReady)
            {
                PartnerVolume = _partnerRepository.Partner.CurrentMonthVolumeInUsd;
            }

            Updated.Raise();
        }

        private IEnumerable<IntroducedTrader> GetClients() => _introducedTradersRepository.Items.Where(t => t.IsPartner == false);
        private IEnumerable<IntroducedTrader> GetSubPartners() => _introducedTradersRepository.Items.Where(t => t.IsPartner);
    }
}
