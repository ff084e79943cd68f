/*
 * Disposable source of symbol property view models with a PropertiesChanged event. Holders should
 * read Properties again when the event fires, because the IEnumerable itself carries no change
 * notification.
 */
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.Domain.Context;
using Mobile.Domain.Localization;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls;
using Mobile.ViewModels.ValueSources;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.ViewModels.Symbols.Info.Providers
{
    public interface ISymbolPropertiesProvider : IDisposable
    {
        IEnumerable<ISymbolPropertyViewModel> Properties { get; }
        event Action PropertiesChanged;
    }
}
