/*
 * Loads the description text and logo of the current symbol from a repository and exposes them as
 * calculated fields that the view binds to. One singular async operation does the loading. It is
 * started in the constructor, and again whenever the symbol context or the repository's readiness
 * changes. Each load stores the result in a shared field and refreshes the calculated fields,
 * which recompute from it. Dispose unsubscribes both events and disposes the operation.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Async;
using Mobile.Domain.Context;
using Mobile.Domain.Extensions;
using Mobile.Domain.SymbolDescription;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;
using System;
using System.Linq;
using System.Threading.Tasks;
using Core.Tools.Cancellation;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    [Export(typeof(ISymbolOverviewSymbolDescriptionCardViewModel))]
    public class SymbolOverviewSymbolDescriptionCardViewModel : ViewModel, ISymbolOverviewSymbolDescriptionCardViewModel
    {
        private readonly ICalculatedField<string> _descriptionHtmlField;
        private readonly ISingularAsyncOperation _getDataAsyncOperation;
        private readonly ICalculatedField<bool> _isImageVisibleField;
        private readonly ICalculatedField<bool> _isVisibleField;
        private readonly ISymbolContext _symbolContext;
        private readonly ISymbolDescriptionRepository _symbolDescriptionRepository;
        private readonly ICalculatedField<byte[]> _symbolLogoByteArrayField;

        /// <summary>
        /// Set only by TryGetDataAsync, it stays null until a load returns a description and goes
        /// back to null when a load returns none.
        /// </summary>
        private ISymbolDescription _symbolDescription;

        public SymbolOverviewSymbolDescriptionCardViewModel(ISymbolContext symbolContext,
                                                            ISymbolDescriptionRepository symbolDescriptionRepository,
                                                            ISingularAsyncOperationFactory singularAsyncOperationFactory)
        {
            _symbolContext = symbolContext;
            _symbolDescriptionRepository = symbolDescriptionRepository;

            // True only for a non-null, non-empty byte array, so an empty logo array gives false.
            _isImageVisibleField = CalculatedFields.CreateCalculatedField(this, nameof(IsImageVisible), () => _symbolDescription?.ImageByteArray != null && _symbolDescription.ImageByteArray.Any(), false);
            // The card is visible only when a description exists and its HTML has characters; the
            // default before any refresh is false.
            _isVisibleField = CalculatedFields.CreateCalculatedField(this, nameof(IsVisible), () => _symbolDescription != null && _symbolDescription.DescriptionHtml.HasChars(), false);
            _descriptionHtmlField = CalculatedFields.CreateCalculatedField(this, nameof(DescriptionHtml), () => _symbolDescription?.DescriptionHtml, string.Empty);
            _symbolLogoByteArrayField = CalculatedFields.CreateCalculatedField(this, nameof(ImageByteArray), () => _symbolDescription?.ImageByteArray, Array.Empty<byte>());

            // The operation runs TryGetDataAsync and passes it the cancellation token that is then
            // forwarded to the repository call.
            _getDataAsyncOperation = singularAsyncOperationFactory.Create(nameof(SymbolOverviewSymbolDescriptionCardViewModel), TryGetDataAsync);
            // If the repository is not ready yet, this first run returns early, and the readiness
            // event started below triggers the load again.
            _getDataAsyncOperation.Start();

            _symbolContext.ValueChanged += OnSymbolContextChanged;
            _symbolDescriptionRepository.IsReadyChanged += OnSymbolDescriptionRepositoryReadyChanged;
        }

        public bool IsVisible { get { return _isVisibleField.Value; } }
        public string DescriptionHtml { get { return _descriptionHtmlField.Value; } }
        public byte[] ImageByteArray { get { return _symbolLogoByteArrayField.Value; } }
        public bool IsImageVisible { get { return _isImageVisibleField.Value; } }

        private void OnSymbolContextChanged()
        {
            _getDataAsyncOperation.Start();
        }

        private void OnSymbolDescriptionRepositoryReadyChanged()
        {
            _getDataAsyncOperation.Start();
        }

        private async Task TryGetDataAsync(IPublicCancellationToken publicCancellationToken)
        {
            // Returning here leaves every field as it was, so a not-ready repository does not
            // clear what is already shown.
            if (_symbolDescriptionRepository.IsNotReady())
                return;

            // The symbol id is read when the run starts, so a load started after a symbol change
            // asks for the new symbol.
            var symbolDescriptionResult = await _symbolDescriptionRepository.GetAsync(_symbolContext.Value.Id, publicCancellationToken.SystemThreadingToken);

            _symbolDescription = symbolDescriptionResult.SymbolDescription;
            // IsVisible is refreshed before the null check, so a symbol without a description
            // hides the card.
            _isVisibleField.Refresh();

            // With no description, only IsVisible is refreshed; the text, logo and logo visibility
            // fields are not refreshed here.
            if (_symbolDescription == null)
                return;

            _descriptionHtmlField.Refresh();
            _symbolLogoByteArrayField.Refresh();
            _isImageVisibleField.Refresh();
        }

        #region Dispose

        public void Dispose()
        {
            // Both handlers are removed before the operation is disposed, so neither event can
            // start it afterwards.
            _symbolContext.ValueChanged -= OnSymbolContextChanged;
            _symbolDescriptionRepository.IsReadyChanged -= OnSymbolDescriptionRepositoryReadyChanged;

            _getDataAsyncOperation.Dispose();
        }

        #endregion
    }
}
