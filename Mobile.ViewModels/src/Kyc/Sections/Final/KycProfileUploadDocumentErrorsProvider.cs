/*
 * Exposes whether any document of one type is invalid as a value source. Every added, removed or
 * cleared event from the repository items calls Invalidate, and CalculateValue produces the value
 * from the current items.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Tools.Threading;
using Mobile.Domain.CId.ProfileManagement;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Kyc.Sections.Final
{
    /// <summary>
    /// Has errors while any uploaded document of the repository items is not valid.
    /// </summary>
    public class KycProfileUploadDocumentErrorsProvider : ValueSourcePerDependency<bool>, IKycProfileUploadDocumentErrorsProvider
    {
        private readonly IKycProfileDocumentRepositoryItems _repositoryItems;

        public KycProfileUploadDocumentErrorsProvider(IKycProfileDocumentRepositoryItems repositoryItems) : base(ThreadKind.MainThread)
        {
            _repositoryItems = repositoryItems;
            _repositoryItems.ItemsAdded += OnItemsChanged;
            _repositoryItems.ItemsRemoved += OnItemsChanged;
            _repositoryItems.Cleared += Invalidate;
        }

        private void OnItemsChanged(IEnumerable<IKycProfileDocumentInfo> items)
        {
            Invalidate();
        }

        protected override bool CalculateValue()
        {
            // Example: two documents, one of them with IsValid false, gives true; no documents
            // gives false.
            return _repositoryItems.Items.Any(item => !item.IsValid);
        }

        public override void Dispose()
        {
            // Removes the same three handlers before the base cleanup.
            _repositoryItems.ItemsAdded -= OnItemsChanged;
            _repositoryItems.ItemsRemoved -= OnItemsChanged;
            _repositoryItems.Cleared -= Invalidate;
            base.Dispose();
        }
    }
}
