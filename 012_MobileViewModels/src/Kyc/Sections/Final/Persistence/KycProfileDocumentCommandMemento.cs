using Mobile.Domain.Persistence;

namespace Mobile.ViewModels.Kyc.Sections.Final.Persistence
{
    public class KycProfileDocumentCommandMemento : IRootMemento, IStorableMemento
    {
        public bool IsGetPhotoStarted { get; set; }
    }
}
