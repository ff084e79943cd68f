/*
 * Builds the details card for the symbol held in a symbol context: a description line, a flat list
 * of property view models gathered from several providers, and an optional inverted rate section.
 * The property list is rebuilt from scratch when the symbol value changes or updates, when any
 * provider reports changed properties, or when the current culture changes, and each rebuild
 * disposes the previous list first. Inverted rate availability is evaluated from the symbol, and
 * the inverted rate view model is created only during construction. Dispose detaches every
 * subscription and disposes the properties, the providers and the inverted rate.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Context;
using Mobile.Domain.Localization;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Symbols.Info;
using Mobile.ViewModels.Symbols.Info.Providers;
using Mobile.ViewModels.Symbols.Info.Providers.Factories;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Details
{
	/// <inheritdoc cref="ISymbolOverviewDetailsCardViewModel" />
	[Export(InstanceKind.FactoryInstance, typeof(ISymbolOverviewDetailsCardViewModel))]
	public sealed class SymbolOverviewDetailsCardViewModel : ViewModel, ISymbolOverviewDetailsCardViewModel, ICurrentCultureChangedListener
	{
		private readonly ICurrentCultureService _currentCultureService;

		private readonly ICalculatedField<bool> _isInvertedRateVisible;

		private readonly ISymbolContext _symbolContext;
		private readonly ICalculatedField<string> _symbolDescription;

		private readonly IEnumerable<ISymbolPropertiesProvider> _symbolPropertiesProviders;
		private IEnumerable<ISymbolPropertyViewModel> _propertiesBlock;

		public SymbolOverviewDetailsCardViewModel(
			ISymbolContext symbolContext,
			IFactory<ISymbol, IInvertedRateViewModel> invertedRateViewModelFactory,
			ISymbolInfoProvidersFactory symbolInfoProvidersFactory,
			IInvertedRateAvailabilityService invertedRateAvailabilityService,
			ICurrentCultureService currentCultureService
		)
		{
			_symbolContext = symbolContext;
			_currentCultureService = currentCultureService;

			_symbolContext.ValueChanged += OnSymbolUpdated;
			_symbolContext.Updated += OnSymbolUpdated;

			_symbolDescription = CalculatedFields.CreateCalculatedField(this, nameof(SymbolDescription), CalculateSymbolDescription);

			_isInvertedRateVisible = CalculatedFields.CreateCalculatedField(
				this,
				nameof(IsInvertedRateVisible),
				() => invertedRateAvailabilityService.IsInvertedRateAvailable(_symbolContext.Value)
			);

			_symbolPropertiesProviders = symbolInfoProvidersFactory.Create(_symbolContext);

			// The block is built once before the provider subscriptions are added. As a result,
			// PropertiesBlock is a materialized list from construction onward, and every later
			// rebuild has a previous list to dispose.
			ReinitializePropertiesBlock();

			_symbolPropertiesProviders.ForEach(provider => provider.PropertiesChanged += ReinitializePropertiesBlock);

			// Availability is checked only here. A later change in availability neither creates
			// nor removes InvertedRate, and it stays null when unavailable, which is why Dispose
			// uses a null-conditional call.
			if (IsInvertedRateVisible) InvertedRate = invertedRateViewModelFactory.Create(_symbolContext.Value);

			_currentCultureService.CurrentCultureChangedEvent.AddListener(this, true);
		}

		public void OnCurrentCultureChanged()
		{
			ReinitializePropertiesBlock();
		}

		/// <inheritdoc />
		public bool IsInvertedRateVisible => _isInvertedRateVisible.Value;

		/// <inheritdoc />
		public string SymbolDescription => _symbolDescription.Value;

		/// <inheritdoc />
		public IEnumerable<ISymbolPropertyViewModel> PropertiesBlock
		{
			get => _propertiesBlock;
			private set => SetProperty(ref _propertiesBlock, value);
		}

		/// <inheritdoc />
		public IInvertedRateViewModel InvertedRate { get; }

		/// <summary>
		/// Falls back to the symbol name when the description is null or empty.
		/// </summary>
		private string CalculateSymbolDescription() =>
			!string.IsNullOrEmpty(_symbolContext.Value.Description)
				? _symbolContext.Value.Description
				: _symbolContext.Value.Name;

		private void OnSymbolUpdated()
		{
			_symbolDescription.Refresh();

			ReinitializePropertiesBlock();
		}

		private void ReinitializePropertiesBlock()
		{
			// The old property view models are disposed before they are replaced. ToList
			// materializes the new set, so later enumerations reuse the same instances instead of
			// running SelectMany again.
			PropertiesBlock?.DisposeAll();
			PropertiesBlock = _symbolPropertiesProviders
				.SelectMany(block => block.Properties)
				.ToList();
		}

		public void Dispose()
		{
			_symbolContext.ValueChanged -= OnSymbolUpdated;
			_symbolContext.Updated -= OnSymbolUpdated;

			_currentCultureService.CurrentCultureChangedEvent.RemoveListener(this);

			PropertiesBlock?.DisposeAll();
			_symbolPropertiesProviders.ForEach(provider => provider.PropertiesChanged -= ReinitializePropertiesBlock);
			_symbolPropertiesProviders.DisposeAll();

			InvertedRate?.Dispose();
		}
	}
}
