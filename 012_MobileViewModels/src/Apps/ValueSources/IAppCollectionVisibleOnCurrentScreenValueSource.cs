using System;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Parameters;
using Mobile.Domain.Tutorial;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.ValueSources
{
    public interface IAppCollectionVisibleOnCurrentScreenValueSource : IValueSource<bool>
    {
    }
}
