/*
 * Registers each of the four memento properties under its nameof key with a getter and setter, so
 * the mapper can read and write them by name. Renaming a property also changes the key string
 * passed to Map.
 */
namespace Mobile.ViewModels.CId
{
    using Core.Mapper.Configuration;

    public class CIdAuthenticationViewModelMementoMap : ClassMap<CIdAuthenticationViewModelMemento>
    {
        public CIdAuthenticationViewModelMementoMap()
        {
            Map<string>(nameof(CIdAuthenticationViewModelMemento.EmailOrPellaro), memento => memento.EmailOrPellaro, (memento, s) => memento.EmailOrPellaro = s);
            Map<bool>(nameof(CIdAuthenticationViewModelMemento.WasLoggedIn), memento => memento.WasLoggedIn, (memento, b) => memento.WasLoggedIn = b);
            // Mapped as a nullable long, so a missing owner id keeps the null value rather than
            // zero.
            Map<long?>(nameof(CIdAuthenticationViewModelMemento.PhoneOwnerId), memento => memento.PhoneOwnerId, (memento, i) => memento.PhoneOwnerId = i);
            Map<string>(nameof(CIdAuthenticationViewModelMemento.PhoneNumber), memento => memento.PhoneNumber, (memento, p) => memento.PhoneNumber = p);
        }
    }
}
