/*
 * Wraps one trader rank for display, exposing its name, its IB percentage followed by a percent
 * sign, and a selection flag fixed at construction. When the rank raises Updated, both calculated
 * fields are refreshed. Dispose detaches that handler.
 */
using Core.Container.Attributes;
using Mobile.Domain.Partner;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab
{
    [Export(InstanceKind.Transient, typeof(ITraderRankViewModel))]
    public class TraderRankViewModel : ViewModel, ITraderRankViewModel
    {
        private readonly ICalculatedField<string> _commissionField;
        private readonly ICalculatedField<string> _nameField;
        private readonly ITraderRank _traderRank;

        public TraderRankViewModel(ITraderRank traderRank, bool isSelected)
        {
            // IsSelected is never recalculated. A change of current rank shows up only when the
            // owning list rebuilds its rows.
            IsSelected = isSelected;
            _traderRank = traderRank;
            _traderRank.Updated += OnUpdated;
            _nameField = CalculatedFields.CreateCalculatedField(this, nameof(Name), () => _traderRank.Name);
            _commissionField =
                CalculatedFields.CreateCalculatedField(this, nameof(Commission), GetCommissionString);
        }

        public bool IsSelected { get; }
        public string Name => _nameField.Value;
        public string Commission => _commissionField.Value;

        /// <summary>
        /// For example, an IBPercentage of 30 gives "30%". The number uses its default string form.
        /// </summary>
        private string GetCommissionString()
        {
            return $"{_traderRank.IBPercentage}%";
        }

        private void OnUpdated()
        {
            _nameField.Refresh();
            _commissionField.Refresh();
        }

        public void Dispose()
        {
            // Without this unsubscribe, the rank would keep a disposed view model alive through
            // its Updated event.
            _traderRank.Updated -= OnUpdated;
        }
    }
}
