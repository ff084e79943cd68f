using System;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Application.Configuration;

namespace Mobile.Droid.miriNex.Infrastructure.Container
{
    /// <summary>
    /// The Android assemblies are not scanned for Export attributes: their services are registered by
    /// their assembly modules. With development features on, an Export attribute found in them stops
    /// the start, as it would never take effect.
    /// </summary>
    public static class DroidExportAttributesAssertionService
    {
        public static void AssertIfNeeded()
        {
            if (!((IShowDevelopmentFeatures)DroidBuildConfiguration.Instance).ShowDevelopmentFeatures)
            {
                return;
            }

            var assemblies = new[]
            {
                typeof(AssemblyModule).Assembly,
                typeof(Droid.Infrastructure.AssemblyModule).Assembly,
                typeof(Droid.ViewModels.AssemblyModule).Assembly
            };
            var exported = assemblies.SelectMany(assembly => assembly.GetTypes())
                                     .Where(type => type.GetCustomAttributes(typeof(ExportAttribute), false).Length != 0)
                                     .Select(type => type.FullName)
                                     .ToArray();
            if (exported.Length != 0)
            {
                throw new InvalidOperationException("Export attributes in Android assemblies are not registered: " + string.Join(", ", exported));
            }
        }
    }
}
