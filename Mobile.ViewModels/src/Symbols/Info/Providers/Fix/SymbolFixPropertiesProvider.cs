/*
 * Supplies the symbol-information row that shows the symbol's FIX identifier, but only while the
 * current broker configuration reports the FIX API as available. The rows are built in the
 * constructor and rebuilt on each broker-configuration change. The subscription is removed in
 * Dispose.
 */
using Core.Tools.Annotations;
using System.Collections.Generic;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Localization;
using Mobile.Domain.Parameters;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Symbols.Info.Providers.Fix
{
	[Export(InstanceKind.SingleInstancePerDependency, typeof(ISymbolFixPropertiesProvider))]
	public class SymbolFixPropertiesProvider : SymbolPropertiesProviderBase, ISymbolFixPropertiesProvider
	{
		private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
		private readonly ISymbolPropertyViewModelFactory _symbolPropertyViewModelFactory;

		public SymbolFixPropertiesProvider(
			[NotNull] ISymbolContext symbolContext,
			[NotNull] IBrokerConfigurationRepository brokerConfigurationRepository,
			[NotNull] ISymbolPropertyViewModelFactory symbolPropertyViewModelFactory,
			[NotNull] ICurrentCultureService currentCultureService)
			: base(symbolContext, currentCultureService)
		{
			_symbolPropertyViewModelFactory = symbolPropertyViewModelFactory;
			_brokerConfigurationRepository = brokerConfigurationRepository;
			// The handler is attached before the first UpdateProperties, so any later
			// configuration change also refreshes the row. Dispose must detach it, because the
			// repository's event keeps a reference to this provider.
			_brokerConfigurationRepository.CurrentBrokerConfigurationChanged += OnCurrentBrokerConfigurationChanged;
			UpdateProperties();
		}

		private void OnCurrentBrokerConfigurationChanged()
		{
			UpdateProperties();
		}

		protected override IEnumerable<ISymbolPropertyViewModel> CreateProperties()
		{
			// When FIX is unavailable the sequence is empty, so no row is shown at all rather than
			// a blank one.
			if (!_brokerConfigurationRepository.CurrentBrokerConfiguration.IsFixApiAvailable)
			{
				yield break;
			}
			// The header is a literal, not a localized string. The value is the symbol's Id as
			// text.
			yield return _symbolPropertyViewModelFactory.Create(
				new ConstantValueSource<string>("FIX Symbol ID"),
				new ConstantValueSource<string>(SymbolModel.Id.ToString())
			);
		}

		public override void Dispose()
		{
			base.Dispose();
			_brokerConfigurationRepository.CurrentBrokerConfigurationChanged -= OnCurrentBrokerConfigurationChanged;
		}
	}
}
