/*
 * Container module marked as generated code whose registration method adds nothing to the builder,
 * with analyzer warning S3218 suppressed.
 */
using System.CodeDom.Compiler;
using Core.Container;
using Core.Container.Build;
using Core.Container.Modules;

#pragma warning disable S3218

namespace Mobile.Domain
{
    [ GeneratedCode("cDeployer", null) ]
    public class GeneratedAssemblyModule : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
        }
    }
}
