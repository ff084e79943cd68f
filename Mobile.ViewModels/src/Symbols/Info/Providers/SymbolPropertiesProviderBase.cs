/*
 * Base for providers that expose a rebuildable list of symbol property view models. It subscribes
 * to the symbol context's Updated and ValueChanged events and to culture changes. Each of these
 * disposes the current list, asks the subclass for a fresh sequence through CreateProperties, and
 * raises PropertiesChanged. Derived constructors must call UpdateProperties themselves, because
 * Properties starts empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.Domain.Context;
using Mobile.Domain.Localization;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Symbols.Info.Providers
{
    public abstract class SymbolPropertiesProviderBase : ISymbolPropertiesProvider, ICurrentCultureChangedListener
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(SymbolPropertiesProviderBase));
        private readonly ICurrentCultureService _currentCultureService;

        protected readonly ISymbolContext SymbolContext;

        protected SymbolPropertiesProviderBase(ISymbolContext symbolContext, ICurrentCultureService currentCultureService)
        {
            SymbolContext = symbolContext;
            _currentCultureService = currentCultureService;
            // Starts as an empty sequence, so the DisposeAll calls in UpdateProperties and Dispose
            // have something to work on before the first build.
            Properties = Enumerable.Empty<ISymbolPropertyViewModel>();

            SymbolContext.Updated += OnSymbolModelUpdated;
            SymbolContext.ValueChanged += UpdateProperties;
            _currentCultureService.CurrentCultureChangedEvent.AddListener(this, true);
        }

        /// <summary>
        /// Reads the context's current value on every access, so a rebuild after ValueChanged sees
        /// the newly selected symbol.
        /// </summary>
        protected Domain.Symbols.ISymbol SymbolModel => SymbolContext.Value;

        public void OnCurrentCultureChanged()
        {
            UpdateProperties();
        }

        public IEnumerable<ISymbolPropertyViewModel> Properties { get; private set; }
        public event Action PropertiesChanged;

        protected virtual void OnSymbolModelUpdated() => UpdateProperties();

        protected void UpdateProperties()
        {
            // Old view models are disposed before new ones are built. Anyone still holding the
            // previous list holds disposed items.
            Properties.DisposeAll();
            // Materialising the sequence runs the derived iterator exactly once per rebuild, even
            // though the result is scanned twice below.
            var allProperties = CreateProperties().ToList();
            // Null entries are dropped from the exposed list but still reported through the log
            // below.
            Properties = allProperties.Where(property => property != null).ToList();

            if (allProperties.Any(property => property == null))
            {
                _logger.DevError("Having any properties as null here is not expected, please investigate");
                _logger.Info("Properties which are not null:" + string.Join(",", Properties.Select(x => x.Header)));
            }

            // Listeners are notified only after Properties already holds the new list.
            PropertiesChanged.Raise();
        }

        protected abstract IEnumerable<ISymbolPropertyViewModel> CreateProperties();

        public virtual void Dispose()
        {
            SymbolContext.Updated -= OnSymbolModelUpdated;
            SymbolContext.ValueChanged -= UpdateProperties;
            _currentCultureService.CurrentCultureChangedEvent.RemoveListener(this);
            // Disposal releases the current rows without raising PropertiesChanged.
            Properties.DisposeAll();
        }
    }
}
