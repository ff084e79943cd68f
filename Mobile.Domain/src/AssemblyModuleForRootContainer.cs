/*
 * Registers the short version strategy, local time service and GUI settings build configuration as
 * single instances, each resolved only through its interface, with no AsSelf or open generic
 * registrations.
 */
using Core.Container;
using Core.Container.Build;
using Core.Container.Modules;
using Mobile.miriNex;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Time;
using Mobile.LocalizedStrings;

namespace Mobile.Domain
{
    public class AssemblyModuleForRootContainer : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
            builder.RegisterSingleInstance<ShortVersionStrategy, IShortVersionStrategy>();
            builder.RegisterSingleInstance<LocalTimeService, ILocalTimeService>();
            builder.RegisterSingleInstance<GUISettingsBuildConfiguration, IGUISettingsBuildConfiguration>();
        }
    }
}
