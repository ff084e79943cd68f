/*
 * Lists every rank of the current partner as rank view models and marks the one whose Id matches
 * the partner's current rank. On each repository update, the list is cleared and refilled from the
 * repository's current partner. When there is no partner, the list stays empty.
 */
using System.Collections.ObjectModel;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Partner;
using Mobile.Domain.Repositories;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab
{
    [Export(InstanceKind.Transient, typeof(IReferralRankCollectionViewModel))]
    public class ReferralRankCollectionViewModel : IReferralRankCollectionViewModel
    {
        /// <summary>
        /// This inner list is the one that gets mutated; Items only exposes it to the UI thread.
        /// </summary>
        private readonly ObservableCollection<ITraderRankViewModel> _internalItemsCollection =
            new ObservableCollection<ITraderRankViewModel>();

        private readonly IPartnerRepository _partnerRepository;
        private readonly IFactory<ITraderRank, bool, ITraderRankViewModel> _viewModelFactory;

        public ReferralRankCollectionViewModel(IPartnerRepository partnerRepository,
            IFactory<ITraderRank, bool, ITraderRankViewModel> viewModelFactory)
        {
            _partnerRepository = partnerRepository;
            _viewModelFactory = viewModelFactory;
            _partnerRepository.Updated += PartnerRepositoryOnUpdated;
            FillItems();
            Items = _internalItemsCollection.AsUIThreadCollection();
        }

        public UIThreadCollection<ITraderRankViewModel> Items { get; }

        private void PartnerRepositoryOnUpdated()
        {
            // The list is cleared before refilling so ranks from an earlier partner state do not
            // stay in it.
            _internalItemsCollection.Clear();
            FillItems();
        }

        private void FillItems()
        {
            var partner = _partnerRepository.Partner;
            // A null partner adds nothing. Ranks are matched by Id, not by reference. For example,
            // with ranks 1, 2 and 3 and a current rank of 2, only the second view model is marked
            // selected.
            partner?.AllRanks.ForEach(rank =>
            {
                var viewModel = _viewModelFactory.Create(rank, rank.Id == partner.CurrentRank.Id);
                _internalItemsCollection.Add(viewModel);
            });
        }

        public void Dispose()
        {
            _partnerRepository.Updated -= PartnerRepositoryOnUpdated;
            Items.Dispose();
        }
    }
}
