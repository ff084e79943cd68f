/*
 * Exposes the persisted UTM parameters through read-only properties that read and write the
 * memento directly, so the memento always holds the current values. SetParameters replaces all
 * five values together and raises ParametersChanged. It skips the change when the new set matches
 * the stored one or when every value is null. ClearParameters nulls every value and raises the
 * event without any check.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.Services.Advertising
{
    [Export(InstanceKind.Singleton,
        typeof(IUtmParametersStorage))]
    public class UtmParametersStorage : IUtmParametersStorage
    {
        private readonly UtmParametersMemento _utmParametersMemento;
        
        public UtmParametersStorage(UtmParametersMemento utmParametersMemento)
        {
            _utmParametersMemento = utmParametersMemento;
        }

        public string UtmSource
        {
            get => _utmParametersMemento.UtmSource;
            private set => _utmParametersMemento.UtmSource = value;
        }

        public string UtmMedium
        {
            get => _utmParametersMemento.UtmMedium;
            private set => _utmParametersMemento.UtmMedium = value;
        }

        public string UtmCampaign
        {
            get => _utmParametersMemento.UtmCampaign;
            private set => _utmParametersMemento.UtmCampaign = value;
        }

        public string UtmTerm
        {
            get => _utmParametersMemento.UtmTerm;
            private set => _utmParametersMemento.UtmTerm = value;
        }

        public string UtmGclid
        {
            get => _utmParametersMemento.UtmGclid;
            private set => _utmParametersMemento.UtmGclid = value;
        }

        public event Action ParametersChanged;

        /// <summary>
        /// Comparison uses string equality on all five values. If the stored values are (a, b,
        /// null, null, null), sending those same values again raises no event. A call with all five
        /// null also changes nothing, so only ClearParameters can erase stored values.
        /// </summary>
        public void SetParameters(string utmSource, string utmMedium, string utmCampaign, string utmTerm, string utmGclid)
        {
            //ignore same parameters in succession.
            if (UtmSource == utmSource &&
                UtmMedium == utmMedium &&
                UtmCampaign == utmCampaign &&
                UtmTerm == utmTerm &&
                utmGclid == UtmGclid)
            {
                return;
            }
            
            //ignore sequence of all-null params. 
            if (utmSource == null && utmMedium == null && utmCampaign == null && utmTerm == null && utmGclid == null)
            {
                return;
            }

            // All five values are overwritten together, so a value missing from a new non-empty
            // set replaces any older value with null.
            UtmSource = utmSource;
            UtmMedium = utmMedium;
            UtmCampaign = utmCampaign;
            UtmTerm = utmTerm;
            UtmGclid = utmGclid;

            ParametersChanged.Raise();
        }

        /// <summary>
        /// The event is raised even when every value was already null.
        /// </summary>
        public void ClearParameters()
        {
            UtmSource = null;
            UtmMedium = null;
            UtmCampaign = null;
            UtmTerm = null;
            UtmGclid = null;
            ParametersChanged.Raise();
        }
    }
}
