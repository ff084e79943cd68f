/*
 * Stores a single flag, IsGetPhotoStarted, together with a class map that binds it by its property
 * name to a getter and setter for the mapper.
 */
using Core.Mapper.Configuration;
using Mobile.Domain.Persistence;

namespace Mobile.ViewModels.Kyc.Sections.Final.Persistence
{
    public class KycProfileDocumentCommandMemento : IRootMemento, IStorableMemento
    {
        public bool IsGetPhotoStarted { get; set; }
    }

    public class KycProfileDocumentCommandMementoMap : ClassMap<KycProfileDocumentCommandMemento>
    {
        public KycProfileDocumentCommandMementoMap()
        {
            Map(nameof(KycProfileDocumentCommandMemento.IsGetPhotoStarted), m => m.IsGetPhotoStarted, (m, value) => m.IsGetPhotoStarted = value);
        }
    }
}
