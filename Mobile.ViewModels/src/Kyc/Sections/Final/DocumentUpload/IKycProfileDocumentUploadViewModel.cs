/*
 * A bindable, disposable final-section property for uploading documents. It exposes a title with
 * an info command, a description, the nested upload form, flags for errors and attachment
 * processing, and the backing model.
 */
using System;
using System.ComponentModel;
using Core.Binding.Core;
using Mobile.Domain.Kyc;

namespace Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload
{
    public interface IKycProfileDocumentUploadViewModel : INotifyPropertyChanged, IDisposable, IFinalSectionPropertyViewModel
    {
        string Title { get; }

        IMobileCommand TitleInfoCommand { get; }

        string Description { get; }

        IKycProfileDocumentUploadFormViewModel UploadFormViewModel { get; }

        bool HasErrors { get; }

        bool IsAttachmentProcessing { get; }

        KycFinalSectionProperty Model { get; }
    }
}
