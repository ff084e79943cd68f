/*
 * Keeps the sign-in screens' shared state in a lazily created memento: the typed email or login,
 * the phone owner id, the phone number and the logged-in flag. It also remembers what the
 * logged-in flag was the first time it was read or written. The property accessors pass straight
 * through to the memento's Value, so the memento is only built when first used. Setting
 * WasLoggedIn notifies WasLoggedInUpdated subscribers and logs a QA line when the new value is
 * true.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.CId
{
    [Export(InstanceKind.Singleton, typeof(ICIdAuthenticationViewModelMementoService))]
    public sealed class CIdAuthenticationViewModelMementoService : ICIdAuthenticationViewModelMementoService
    {
        private readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(CIdAuthenticationViewModelMementoService));
        /// <summary>
        /// Built on the first access of any pass-through property. The service is exported as a
        /// singleton, so it keeps this one memento for its whole lifetime.
        /// </summary>
        private readonly Lazy<CIdAuthenticationViewModelMemento> _cIdAuthenticationViewModelMemento;
        // I have to have this stored info, because when user clicked "Log in" button it calls
        // "WasLoggedIn" method set as true then, but when this component is created, we need to know
        // if it was logged in before opening exactly this component
        private bool? _initialWasLoggedIn;

        public CIdAuthenticationViewModelMementoService(Lazy<CIdAuthenticationViewModelMemento> cIdAuthenticationViewModelMemento)
        {
            _cIdAuthenticationViewModelMemento = cIdAuthenticationViewModelMemento;
        }

        public string EmailOrPellaro
        {
            get => _cIdAuthenticationViewModelMemento.Value.EmailOrPellaro;
            set => _cIdAuthenticationViewModelMemento.Value.EmailOrPellaro = value;
        }

        public event Action WasLoggedInUpdated;

        public bool WasLoggedIn
        {
            get
            {
                InitializeInitialWasLoggedInIfNeeded();

                return _cIdAuthenticationViewModelMemento.Value.WasLoggedIn;
            }
            set
            {
                // The capture must run before the write below. For example, if the stored value is
                // false and the first access sets it to true, InitialWasLoggedIn stays false while
                // WasLoggedIn becomes true.
                InitializeInitialWasLoggedInIfNeeded();
                _cIdAuthenticationViewModelMemento.Value.WasLoggedIn = value;
                // Raised on every set, even when the value did not change.
                WasLoggedInUpdated.Raise();

                if (value)
                {
                    _logger.Info("QA: User was logged in");
                }
            }
        }

        public bool InitialWasLoggedIn
        {
            get
            {
                InitializeInitialWasLoggedInIfNeeded();

                // The call above leaves no null here, so this only unwraps the captured value.
                return _initialWasLoggedIn == true;
            }
        }

        public long? PhoneOwnerId
        {
            get => _cIdAuthenticationViewModelMemento.Value.PhoneOwnerId;
            set => _cIdAuthenticationViewModelMemento.Value.PhoneOwnerId = value;
        }

        public string PhoneNumber
        {
            get => _cIdAuthenticationViewModelMemento.Value.PhoneNumber;
            set => _cIdAuthenticationViewModelMemento.Value.PhoneNumber = value;
        }

        private void InitializeInitialWasLoggedInIfNeeded()
        {
            // Only the first access captures a value; later writes to WasLoggedIn never change
            // _initialWasLoggedIn.
            if (!_initialWasLoggedIn.HasValue)
            {
                _initialWasLoggedIn = _cIdAuthenticationViewModelMemento.Value.WasLoggedIn;
            }
        }
    }
}
