/*
 * Persists whether the UTM data has already been sent to Firebase, using a class map keyed by the
 * property's name.
 */
using Core.Mapper.Configuration;
using Mobile.Domain.Persistence;

// ReSharper disable once CheckNamespace

namespace Mobile.ViewModels.Services.Analytic.Monitors
{
    public class FirebaseUTMDataAlreadySentMemento : IRootMemento, IStorableMemento
    {
        /// <summary>
        /// Defaults to false, so a new memento reads as not yet sent.
        /// </summary>
        public bool IsAlreadySent { get; set; }
    }

    public class FirebaseUTMDataAlreadySentMementoMap : ClassMap<FirebaseUTMDataAlreadySentMemento>
    {
        public FirebaseUTMDataAlreadySentMementoMap()
        {
            Map(nameof(FirebaseUTMDataAlreadySentMemento.IsAlreadySent),
                t => t.IsAlreadySent,
                (memento, newValue) => memento.IsAlreadySent = newValue);
        }
    }
}
