/*
 * Creates adapters that tie one property view model to one answer in the repository's KYC profile,
 * through a getter, a setter and a validity getter. Reads and writes go straight to the
 * repository's current profile, and every real change triggers the postponed save service. While
 * the repository is not ready, an adapter reads default values, ignores writes and reports itself
 * valid.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.CId.ProfileManagement;

namespace Mobile.ViewModels.Kyc.Properties.ValueAdapters.Factories
{
    /// <summary>
    /// Adapters that read and write one answer of the repository's KYC profile and its validity flag; an answer
    /// that is written is saved to the server through the postponed save.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IKycProfileValueAdapterFactory))]
    public class KycProfileValueAdapterFactory : IKycProfileValueAdapterFactory
    {
        private readonly IKycProfileRepository _kycProfileRepository;
        private readonly IKycProfilePostponedSaveService _postponedSaveService;

        public KycProfileValueAdapterFactory(IKycProfileRepository kycProfileRepository, IKycProfilePostponedSaveService postponedSaveService)
        {
            _kycProfileRepository = kycProfileRepository;
            _postponedSaveService = postponedSaveService;
        }

        public IKycProfileValueAdapter<TValue> CreateAdapter<TValue>(Func<IKycProfile, TValue> valueGetter, Action<IKycProfile, TValue> valueSetter,
            Func<IKycProfileValidityInformation, bool> validityInformationValueGetter)
        {
            // Each call makes a new adapter and nothing is cached, so two adapters for the same
            // answer each subscribe to the profile's events on their own.
            return new KycProfileValueAdapter<TValue>(_kycProfileRepository, _postponedSaveService, valueGetter, valueSetter, validityInformationValueGetter);
        }

        /// <summary>
        /// Raises ValueUpdatedOnServer when the profile is updated and IsValidChanged when the validity
        /// information is; the profile is read when the repository is ready.
        /// </summary>
        private sealed class KycProfileValueAdapter<TValue> : IKycProfileValueAdapter<TValue>
        {
            private readonly IKycProfileRepository _repository;
            private readonly IKycProfilePostponedSaveService _postponedSaveService;
            private readonly Func<IKycProfileValidityInformation, bool> _validityGetter;
            private readonly Func<IKycProfile, TValue> _valueGetter;
            private readonly Action<IKycProfile, TValue> _valueSetter;

            public KycProfileValueAdapter(IKycProfileRepository repository, IKycProfilePostponedSaveService postponedSaveService,
                Func<IKycProfile, TValue> valueGetter, Action<IKycProfile, TValue> valueSetter, Func<IKycProfileValidityInformation, bool> validityGetter)
            {
                _repository = repository;
                _postponedSaveService = postponedSaveService;
                _valueGetter = valueGetter;
                _valueSetter = valueSetter;
                _validityGetter = validityGetter;

                // Subscribes only if the repository is ready at construction time; an adapter
                // created before that never raises ValueUpdatedOnServer or IsValidChanged.
                if (_repository.IsReady)
                {
                    _repository.KycProfile.Updated += OnProfileUpdated;
                    _repository.KycProfileValidityInformation.Updated += OnValidityUpdated;
                }
            }

            public event Action ValueUpdatedOnServer;

            public event Action IsValidChanged;

            public TValue Value
            {
                // Reads the live profile on every access instead of keeping a copy, so the value
                // follows server updates.
                get => _repository.IsReady ? _valueGetter(_repository.KycProfile) : default;
                set
                {
                    // Compares against the current profile value first, so writing the same value,
                    // e.g. picking the option already selected, schedules no save.
                    if (_repository.IsReady && !Equals(Value, value))
                    {
                        _valueSetter(_repository.KycProfile, value);
                        _postponedSaveService.PostponedSave();
                    }
                }
            }

            /// <summary>
            /// A repository that is not ready reports valid, so no field shows as invalid before
            /// the profile is loaded.
            /// </summary>
            public bool IsValid => !_repository.IsReady || _validityGetter(_repository.KycProfileValidityInformation);

            private void OnProfileUpdated() => ValueUpdatedOnServer.Raise();

            private void OnValidityUpdated() => IsValidChanged.Raise();
        }
    }
}
