/*
 * Value source tied to the Blotter app kind; all behaviour comes from the base class, which
 * receives AppKind.Blotter and the current app service.
 */
using Core.Container.Attributes;
using Mobile.Domain.Services.App;
using Mobile.Domain.Services.Apps;
using Mobile.ViewModels.Apps.ValueSources;



namespace Mobile.Infrastructure.Blotter.Bootstrapper
{
    [Export(typeof(IBlotterAppOnceActivatedValueSource))]
    public class BlotterAppOnceActivatedValueSource : AppOnceActivatedValueSourceBase, IBlotterAppOnceActivatedValueSource
        {
            public BlotterAppOnceActivatedValueSource(ICurrentAppService currentAppService)
                : base(AppKind.Blotter, currentAppService)
            {}
        }
}
