/*
 * Exposes the persisted first-opening flag for the registration screen by forwarding reads and
 * writes to its memento. The sign-up page reads the flag once when it is constructed and
 * immediately writes false, so only the first page reports a first opening.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Services.Analytic.Events;

namespace Mobile.ViewModels.CId
{
    [Export(InstanceKind.Singleton, typeof(IRegistrationScreenOpenedPersistService))]
    // Intentionally made not sealed for tests
    public class RegistrationScreenOpenedPersistService : IRegistrationScreenOpenedPersistService
    {
        private readonly RegistrationScreenOpenedEventHandlerMemento _registrationScreenOpenedEventHandlerMemento;

        public RegistrationScreenOpenedPersistService(RegistrationScreenOpenedEventHandlerMemento registrationScreenOpenedEventHandlerMemento)
        {
            _registrationScreenOpenedEventHandlerMemento = registrationScreenOpenedEventHandlerMemento;
        }

        public bool IsFirstOpening
        {
            get => _registrationScreenOpenedEventHandlerMemento.IsFirstOpening;
            set => _registrationScreenOpenedEventHandlerMemento.IsFirstOpening = value;
        }
    }
}
