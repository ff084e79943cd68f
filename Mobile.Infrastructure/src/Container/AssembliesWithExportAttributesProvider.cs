/*
 * Collects one module marker type from each assembly whose exported types must be registered; each
 * call builds a new array. The three qualified namespaces pick the intended types where several
 * assemblies define classes with the same name. The unqualified AssemblyModule resolves from this
 * file's own namespace scope.
 */
using System;
using Core.Tools;
using JetBrains.Annotations;
using Mobile.AlgoModel;
using Mobile.Connection;
using Mobile.Domain;
using Mobile.Infrastructure.Persistence;
using Mobile.Infrastructure.Server;
using Mobile.ViewModels;
using Mobile.Views;

namespace Mobile.Infrastructure.Container
{
    [PublicAPI("Used by cDeployer with reflection")]
    public static class AssembliesWithExportAttributesProvider
    {
        /// <summary>
        /// Order follows the listing; nothing here removes duplicates or checks that the types
        /// exist at load time.
        /// </summary>
        public static Type[] GetSatelliteTypes()
            => new[]
                   {
                       typeof(global::Core.Tools.GeneratedAssemblyModule),
                       typeof(Domain.GeneratedAssemblyModule),
                       typeof(Mobile.Connection.GeneratedAssemblyModule),
                       typeof(Persistence.GeneratedAssemblyModule),
                       typeof(Server.GeneratedAssemblyModule),
                       typeof(AlgoModel.AssemblyModule),
                       typeof(AssemblyModule),
                       typeof(ViewModels.AssemblyModule),
                       typeof(Views.AssemblyModule),
                   };
    }
}
