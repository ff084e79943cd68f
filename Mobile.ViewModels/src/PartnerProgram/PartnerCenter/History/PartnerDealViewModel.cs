/*
 * Presents one partner deal as read-only bound properties. Each property is backed by a calculated
 * field whose lambda reads from the deal. The execution time is converted from UTC to user time
 * through the offset service. Account exposes the deal's login, Volume its filled volume and
 * Reward its markup revenue.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Partner;
using Mobile.Domain.User;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.History
{
    [Export(InstanceKind.SingleInstancePerContainer, interfaceTypes: new[] {typeof(IPartnerDealViewModel)})]
    public class PartnerDealViewModel : ViewModel, IPartnerDealViewModel
    {
        private readonly ICalculatedField<long> _accountField;
        private readonly ICalculatedField<long> _dealIdField;
        private readonly ICalculatedField<DateTime> _executionTimeField;
        private readonly ICalculatedField<decimal> _rewardField;
        private readonly ICalculatedField<string> _symbolNameField;
        private readonly ICalculatedField<decimal> _volumeField;

        // The deal and the offset service are captured by the field lambdas, so both stay
        // referenced for as long as these fields are.
        public PartnerDealViewModel(PartnerDeal partnerDeal, IUserTimeOffsetService userTimeOffsetService)
        {
            _dealIdField = this.CreateCalculatedField(nameof(DealId), () => partnerDeal.DealId);
            // Only this field depends on a second object; the others read the deal directly.
            _executionTimeField = this.CreateCalculatedField(nameof(ExecutionTime),
                () => userTimeOffsetService.UtcToUserTime(partnerDeal.ExecutionTime));
            _accountField = this.CreateCalculatedField(nameof(Account), () => partnerDeal.Login);
            _symbolNameField = this.CreateCalculatedField(nameof(SymbolName), () => partnerDeal.SymbolName);
            _volumeField = this.CreateCalculatedField(nameof(Volume), () => partnerDeal.FilledVolume);
            _rewardField = this.CreateCalculatedField(nameof(Reward), () => partnerDeal.MarkupRevenue);
        }

        public long DealId => _dealIdField.Value;

        public DateTime ExecutionTime => _executionTimeField.Value;

        public long Account => _accountField.Value;

        public string SymbolName => _symbolNameField.Value;

        public decimal Volume => _volumeField.Value;

        public decimal Reward => _rewardField.Value;
    }
}
