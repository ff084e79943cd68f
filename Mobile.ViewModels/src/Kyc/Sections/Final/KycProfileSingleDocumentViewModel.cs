/*
 * Holds one document row: a fixed name, plus state and warning values that are read and written
 * through thread-safe field wrappers owned by this view model.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Kyc.Sections.Final
{
    /// <summary>
    /// One uploaded (or uploading) KYC document: its name, upload state and any warning.
    /// </summary>
    public class KycProfileSingleDocumentViewModel : ViewModel, IKycProfileSingleDocumentViewModel
    {
        private readonly IMobileThreadSafeField<KycProfileDocumentState> _state;
        private readonly IMobileThreadSafeField<string> _warning;

        public KycProfileSingleDocumentViewModel(string name, KycProfileDocumentState state)
        {
            Name = name;
            _state = MobileThreadSafeFields.CreateMutable(this, state);
            // Warning is created without an initial value, unlike State, which takes the one
            // passed in.
            _warning = MobileThreadSafeFields.CreateMutable<string>(this);
        }

        public string Name { get; }

        public KycProfileDocumentState State
        {
            get => _state.Get();
            set => _state.Set(value);
        }

        public string Warning
        {
            get => _warning.Get();
            set => _warning.Set(value);
        }
    }
}
