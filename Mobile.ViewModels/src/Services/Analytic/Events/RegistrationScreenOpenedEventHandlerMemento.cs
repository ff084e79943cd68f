/*
 * Persists a flag for whether the registration screen is being opened for the first time, with a
 * class map that stores it under the property's name.
 */
using Mobile.Domain.Persistence;      
using Core.Mapper.Configuration;

// ReSharper disable once CheckNamespace

namespace Mobile.ViewModels.Services.Analytic.Events
{
    public class RegistrationScreenOpenedEventHandlerMemento  : IRootMemento, IStorableMemento
    {
        /// <summary>
        /// Defaults to true, so a new memento reports a first opening until the flag is set to
        /// false.
        /// </summary>
        public bool IsFirstOpening { get; set; } = true;
    }

    public class RegistrationScreenOpenedEventHandlerMementoMap : ClassMap<RegistrationScreenOpenedEventHandlerMemento>
    {
        public RegistrationScreenOpenedEventHandlerMementoMap()
        {
            Map(nameof(RegistrationScreenOpenedEventHandlerMemento.IsFirstOpening),
                memento => memento.IsFirstOpening,
                (memento, value) => memento.IsFirstOpening = value);
        }
    }
}
