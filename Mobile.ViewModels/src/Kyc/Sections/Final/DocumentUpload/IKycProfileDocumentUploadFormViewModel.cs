/*
 * A bindable, disposable upload form. It exposes async commands to take or pick a document, and a
 * UI-thread collection of single-document view models.
 */
using System;
using System.ComponentModel;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload
{
    public interface IKycProfileDocumentUploadFormViewModel : INotifyPropertyChanged, IDisposable
    {
        IAsyncMobileCommand TakeDocumentCommand { get; }

        IAsyncMobileCommand PickDocumentCommand { get; }

        IUIThreadCollection<IKycProfileSingleDocumentViewModel> Documents { get; }
    }
}
