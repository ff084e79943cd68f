/*
 * A disposable collection of single-document view models. It can check whether it holds a file and
 * give a UI-thread view for binding. Its Create method takes a file and a cancellation token and
 * returns the upload request result.
 */
using System;
using System.Threading.Tasks;
using Core.Protobuf.CId.Messages;
using Core.Tools.Cancellation;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.Services.Files;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Kyc.Sections.Final
{
    public interface IKycProfileDocumentViewModelCollection : IDisposable
    {
        bool Contains(IFile file);

        IUIThreadCollection<IKycProfileSingleDocumentViewModel> AsUIThreadCollection();

        Task<RequestResult<ProtoCIDPellaroKycDocumentUploadUserRes>> Create(IFile file, IPublicCancellationToken token);
    }
}
