/*
 * Shows a broker entry in the copy account selector, with a title that combines the broker title
 * and a plant status text. The plant status is fetched asynchronously through a singular
 * operation. That operation is started in the constructor and again on each Account.Updated. When
 * a fetch completes, the stored status text is updated and the title field recalculated. Dispose
 * detaches from the account and disposes the operation.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Mobile.Domain.Async;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Copy.PlantStatuses;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector.Items;
using Mobile.ViewModels.Apps.CopyApp.Copying.PlantStatuses;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector.Items
{
    [Export(InstanceKind.MultiInstance, "Copy", typeof(IBrokerAccountSelectorItemViewModel))]
    public sealed class BrokerAccountSelectorItemViewModel : ViewModel, IBrokerAccountSelectorItemViewModel
    {
        private readonly IPlantStatusProvider _plantStatusProvider;
        private readonly ISingularAsyncOperation _setPlantStatusToTitleOperation;
        private readonly ICalculatedField<string> _titleField;
        private string _plantStatusTitle;

        public BrokerAccountSelectorItemViewModel(
            BrokerAccountSelectorItem accountSelectorItem,
            IPlantStatusProvider plantStatusProvider,
            ISingularAsyncOperationFactory singularAsyncOperationFactory)
        {
            _plantStatusProvider = plantStatusProvider;
            Account = accountSelectorItem.Account;
            _titleField = CalculatedFields.CreateCalculatedField(this, nameof(Title), GetTitle);
            // The operation supplies the cancellation token that SetPlantStatusToTitleAsync passes
            // to the plant status provider.
            _setPlantStatusToTitleOperation = singularAsyncOperationFactory.Create(nameof(BrokerAccountSelectorItemViewModel), SetPlantStatusToTitleAsync);

            StartAsyncOperation();

            // Subscribed after the first start, so account changes, including a changed PlantId,
            // trigger a new fetch.
            Account.Updated += StartAsyncOperation;
        }

        public string Title => _titleField.Value;

        public Domain.CId.Account.ICIdTraderAccount Account { get; }

        private void StartAsyncOperation()
        {
            _setPlantStatusToTitleOperation.Start();
        }

        private string GetTitle()
        {
            // Before the first status arrives _plantStatusTitle is null, which string.Format
            // renders as an empty string.
            return string.Format(MobileStrings.SeparateByDash, Account.BrokerTitle, _plantStatusTitle);
        }

        private async Task SetPlantStatusToTitleAsync(Core.Tools.Cancellation.IPublicCancellationToken cancellationToken)
        {
            var plantStatus = await _plantStatusProvider.GetPlantStatusAsync(Account.PlantId, cancellationToken);

            // A null status leaves the last known text in place instead of clearing it.
            if (plantStatus != null)
            {
                _plantStatusTitle = plantStatus.Value.ToPlantStatusTitle();
            }
            // Refreshed even without a status, so an updated BrokerTitle still reaches the title.
            _titleField.Refresh();
        }

        public void Dispose()
        {
            Account.Updated -= StartAsyncOperation;
            _setPlantStatusToTitleOperation.Dispose();
        }
    }
}
