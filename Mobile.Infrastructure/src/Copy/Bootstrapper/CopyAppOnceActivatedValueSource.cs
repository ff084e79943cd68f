/*
 * Registers a singleton boolean value source for the Copy app kind. All behaviour comes from the
 * shared base class, configured by the constructor argument.
 */
using Core.Container.Attributes;
using Mobile.Domain.ValueSources;
using Mobile.Domain.Services.App;
using Mobile.Domain.Services.Apps;
using Mobile.ViewModels.Apps.ValueSources;

namespace Mobile.Infrastructure.Copy.Bootstrapper
{
    [Export(InstanceKind.Singleton, typeof(ICopyAppOnceActivatedValueSource))]
    public class CopyAppOnceActivatedValueSource : AppOnceActivatedValueSourceBase, ICopyAppOnceActivatedValueSource, IValueSource<bool>
    {
        /// <summary>
        /// AppKind.Copy is the only thing separating this source from other subclasses of the same
        /// base.
        /// </summary>
        public CopyAppOnceActivatedValueSource(ICurrentAppService currentAppService)
            : base(AppKind.Copy, currentAppService)
        { }
    }
}
