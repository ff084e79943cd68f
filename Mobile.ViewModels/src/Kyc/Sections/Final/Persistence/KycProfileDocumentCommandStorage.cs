namespace Mobile.ViewModels.Kyc.Sections.Final.Persistence
{
    /// <summary>
    /// Remembers across a restart of the app that a photo was being taken or picked for a document.
    /// </summary>
    public class KycProfileDocumentCommandStorage : IKycProfileDocumentCommandStorage
    {
        private readonly KycProfileDocumentCommandMemento _memento;

        public KycProfileDocumentCommandStorage(KycProfileDocumentCommandMemento memento)
        {
            _memento = memento;
        }

        public bool IsGetPhotoStarted
        {
            get => _memento.IsGetPhotoStarted;
            set => _memento.IsGetPhotoStarted = value;
        }
    }
}
