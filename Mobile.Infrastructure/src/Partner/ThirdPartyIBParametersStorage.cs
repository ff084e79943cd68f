/*
 * Keeps ReferralTraderData in step with the ReferralParametersMemento. The constructor restores
 * the data when both memento values are present. SetParameters and Clear change the memento and
 * the data together and then raise Changed, and nothing here requests a save.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Extensions;

namespace Mobile.Infrastructure.Partner
{
    [Export(typeof(IThirdPartyIBParametersStorage))]
    public class ThirdPartyIBParametersStorage : IThirdPartyIBParametersStorage
    {
        private readonly ReferralParametersMemento _memento;

        public ThirdPartyIBParametersStorage(ReferralParametersMemento memento)
        {
            _memento = memento;
            // A trader id with a null or empty plant id, or a plant id without a trader id, leaves
            // ReferralTraderData null until SetParameters runs.
            if (_memento.ReferralTraderId == null || _memento.ReferralPlantId.IsNullOrEmpty())
                return;

            ReferralTraderData = new ReferralTraderData(_memento.ReferralTraderId.Value, _memento.ReferralPlantId);
        }

        public void SetParameters(long traderId, string plantId)
        {
            _memento.ReferralTraderId = traderId;
            _memento.ReferralPlantId = plantId;
            ReferralTraderData = new ReferralTraderData(_memento.ReferralTraderId.Value, _memento.ReferralPlantId);
            Changed.Raise();
        }

        public IReferralTraderData? ReferralTraderData { get; private set; }
        public event Action? Changed;
        
        public void Clear()
        {
            // The data and both memento values are cleared before Changed is raised, so
            // subscribers see the empty state.
            ReferralTraderData = null;
            _memento.ReferralPlantId = null;
            _memento.ReferralTraderId = null;
            Changed.Raise();
        }
    }
}
