/*
 * Holds a four-row list for display: the partner's own volume, direct referrals, second-level
 * referrals and the total group volume, all read from the partner group calculation service.
 * Whenever the service raises Updated, the list is cleared and rebuilt with new row view models
 * instead of changing the existing rows. Views bind to a UI-thread wrapper around the inner
 * collection.
 */
using System.Collections.ObjectModel;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab
{
    [Export(InstanceKind.Transient, typeof(IGroupVolumeViewModel))]
    public class GroupVolumeViewModel : ViewModel, IGroupVolumeViewModel
    {
        /// <summary>
        /// This is the only collection that gets mutated. Items wraps it, so changes reach bindings
        /// through the wrapper.
        /// </summary>
        private readonly ObservableCollection<IReferralVolumeViewModel> _itemsInnerCollection =
            new ObservableCollection<IReferralVolumeViewModel>();

        private readonly IPartnerGroupCalculationService _partnerGroupCalculationService;
        private readonly IFactory<string, decimal, IReferralVolumeViewModel> _referralViewModelFactory;

        public GroupVolumeViewModel(IPartnerGroupCalculationService partnerGroupCalculationService,
            IFactory<string, decimal, IReferralVolumeViewModel> referralViewModelFactory)
        {
            _partnerGroupCalculationService = partnerGroupCalculationService;
            _referralViewModelFactory = referralViewModelFactory;
            _partnerGroupCalculationService.Updated += VolumeUpdated;
            // The rows are added before the wrapper is created, so Items starts with all four
            // entries.
            AddVolumesToItems();
            Items = _itemsInnerCollection.AsUIThreadCollection();
        }

        public UIThreadCollection<IReferralVolumeViewModel> Items { get; }

        /// <summary>
        /// The order of these adds is the display order, and Total is always the last row.
        /// </summary>
        private void AddVolumesToItems()
        {
            _itemsInnerCollection.Add(_referralViewModelFactory.Create(MobileStrings.ReferTab_Your,
                _partnerGroupCalculationService.PartnerVolume));
            _itemsInnerCollection.Add(_referralViewModelFactory.Create(MobileStrings.ReferTab_DirectReferrals,
                _partnerGroupCalculationService.ClientVolume));
            _itemsInnerCollection.Add(_referralViewModelFactory.Create(
                MobileStrings.ReferTab_SecondLevelReferrals,
                _partnerGroupCalculationService.SubPartnerVolume));
            _itemsInnerCollection.Add(_referralViewModelFactory.Create(MobileStrings.Total,
                _partnerGroupCalculationService.TotalGroupVolume));
        }

        private void VolumeUpdated()
        {
            // Clearing and re-adding means bound views see the list emptied and then refilled with
            // four fresh rows.
            _itemsInnerCollection.Clear();
            AddVolumesToItems();
        }

        public void Dispose()
        {
            // Detaching first stops a late Updated event from refilling the list during disposal.
            _partnerGroupCalculationService.Updated -= VolumeUpdated;
            Items.Dispose();
        }
    }
}
