/*
 * Builds up to three header and value rows from the symbol the base class holds: its name, its
 * description and its minimum price change. It is registered per call as IBasePropertiesProvider.
 * The constructor calls UpdateProperties last, after the configuration and factory fields that
 * CreateProperties reads have been assigned.
 */
using System.Collections.Generic;
using System.Globalization;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Localization;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Controls;

namespace Mobile.ViewModels.Symbols.Info.Providers.Base
{
    /// <summary>
    /// The symbol's name, description and minimum price change; rebuilt when the symbol changes.
    /// </summary>
    [Export(InstanceKind.PerCall, typeof(IBasePropertiesProvider))]
    public sealed class BasePropertiesProvider : SymbolPropertiesProviderBase, IBasePropertiesProvider
    {
        private readonly IBasePropertiesConfiguration _configuration;
        private readonly ISymbolPropertyViewModelFactory _symbolPropertyViewModelFactory;

        public BasePropertiesProvider(ISymbolContext symbolContext, IBasePropertiesConfiguration configuration,
            ISymbolPropertyViewModelFactory symbolPropertyViewModelFactory, ICurrentCultureService currentCultureService)
            : base(symbolContext, currentCultureService)
        {
            _configuration = configuration;
            _symbolPropertyViewModelFactory = symbolPropertyViewModelFactory;
            UpdateProperties();
        }

        protected override IEnumerable<ISymbolPropertyViewModel> CreateProperties()
        {
            // With no configuration or no symbol the sequence is empty, not null. Because this is
            // an iterator, nothing runs until the sequence is enumerated.
            if (_configuration == null || SymbolModel == null)
            {
                yield break;
            }

            yield return CreateSymbolProperty(_configuration.SymbolTitle, SymbolModel.Name);
            yield return CreateSymbolProperty(_configuration.DescriptionTitle, SymbolModel.Description);
            // Uses the current culture at enumeration time, so with a comma-separator culture a
            // value of 0.5 prints as "0,5".
            yield return CreateSymbolProperty(_configuration.MinimumChangeTitle,
                SymbolModel.DigitsInfo.MinimumChange.ToString(CultureInfo.CurrentCulture));
        }

        private ISymbolPropertyViewModel CreateSymbolProperty(string header, string value)
        {
            // Each row keeps the strings passed at creation, so new values appear only after the
            // properties are built again.
            return _symbolPropertyViewModelFactory.Create(new ConstantValueSource<string>(header), new ConstantValueSource<string>(value));
        }
    }
}
